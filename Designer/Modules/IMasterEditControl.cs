using System;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// What a master edit form does with its item: create a new one or edit one of its codebook.
    /// </summary>
    public enum EditorModes
    {
        New,
        Edit,
        /// <summary>
        /// Another name of Edit.
        /// </summary>
        emEdit = Edit
    }

    /// <summary>
    /// The editor of one item of a codebook, shown in a MasterEditForm.
    /// </summary>
    public interface IMasterEditControl
    {
        DesignerInfrastructure Infrastructure { get; set; }

        InterModuleMethodInvoker Invoker { get; set; }

        EditorModes EditorMode { get; set; }

        /// <summary>
        /// The form showing the editor; set before anything else is asked of the editor.
        /// </summary>
        MasterEditForm MasterEditForm { set; }

        /// <summary>
        /// The item shown.
        /// </summary>
        BaseBusinessObject ActualItem { get; set; }

        /// <summary>
        /// Texts of the editor and the form's header, for the editor mode.
        /// </summary>
        void UpdateGUI();

        /// <summary>
        /// A new item, not saved yet, for EditorModes.New.
        /// </summary>
        BaseBusinessObject CreateNewItem();

        /// <summary>
        /// The form is to show the item (the next one when browsing); gives the item to show.
        /// </summary>
        BaseBusinessObject OnActualItemChanging(BaseBusinessObject item);

        /// <summary>
        /// ActualItem was set: show it.
        /// </summary>
        void IndexChanged();

        void FocusDefaultControl();

        /// <summary>
        /// The form's caption.
        /// </summary>
        string CurrentWindowText { get; }

        /// <summary>
        /// The item differs from what was saved.
        /// </summary>
        bool IsDataChanged { get; }

        /// <summary>
        /// Saves the item; with showMessage the user is asked first (No: true, unsaved). False when
        /// the item was not saved and the form is to stay.
        /// </summary>
        bool UpdateObject(bool showMessage, bool checkVersion);

        /// <summary>
        /// Reads the item of the index in the collection anew; false when the editor leaves that
        /// to the form.
        /// </summary>
        bool RefreshItemInCollection(int index, SortedCollection dataCollection);

        void ActiveLanguageChanged();

        void DefaultCurrencyChanged();

        /// <summary>
        /// The form is closing.
        /// </summary>
        void MasterFormClosing();
    }
}
