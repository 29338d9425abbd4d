using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// Places codebooks: in a control of a module, or in a dialog to choose items.
    /// </summary>
    public static class CodebookHelper
    {
        /// <summary>
        /// Fills the parent with the codebook and prepares it (PrepareGUI, InitializeCodebook);
        /// its data are loaded by the caller (PrepareData or DoPrepareData).
        /// </summary>
        /// <param name="multiSelect">Several rows may be selected at once.</param>
        public static void InstantiateCodebook(Control parent, bool multiSelect, BaseCodebook codebook, DesignerInfrastructure infrastructure, InterModuleMethodInvoker invoker)
        {
            codebook.Infrastructure = infrastructure;
            codebook.Invoker = invoker;
            codebook.DataGrid.MultiSelect = multiSelect;
            codebook.Dock = DockStyle.Fill;
            parent.Controls.Add(codebook);
            // Docked last, the codebook fills what the parent's other docked controls leave.
            codebook.BringToFront();
            codebook.PrepareGUI();
            codebook.InitializeCodebook();
        }

        /// <summary>
        /// Shows the codebook with its data in a modal dialog and gives the items chosen, in the
        /// order of their rows; none when the dialog was cancelled.
        /// </summary>
        /// <param name="multiSelect">Several items may be chosen at once.</param>
        public static List<BaseBusinessObject> ShowCodebookForSelection(bool multiSelect, BaseCodebook codebook, DesignerInfrastructure infrastructure, InterModuleMethodInvoker invoker)
        {
            List<BaseBusinessObject> result = new List<BaseBusinessObject>();
            using (MasterModalDialog dialog = new MasterModalDialog(infrastructure))
            {
                codebook.MasterModalDialog = dialog;
                InstantiateCodebook(dialog, multiSelect, codebook, infrastructure, invoker);
                dialog.Text = codebook.ModalWindowCaption;
                codebook.DoPrepareData();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    List<int> rows = new List<int>();
                    foreach (DataGridViewRow row in codebook.DataGrid.SelectedRows) rows.Add(row.Index);
                    rows.Sort();
                    foreach (int row in rows) result.Add(codebook.GetItemFromCollection(row));
                }
                codebook.FinalizeCodebook();
            }
            return result;
        }
    }
}
