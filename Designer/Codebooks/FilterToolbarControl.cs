using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// The filter's button was pressed (buttonState true) or released.
    /// </summary>
    public delegate void ActivateFilterEventHandler(object sender, bool buttonState);

    /// <summary>
    /// The filter bar of a codebook: the module's saved filters with the button that applies the
    /// chosen one, the fast filters, the jump to the first row starting with a letter, and a
    /// period of creation dates. The saved filters and the period are shown only when the module
    /// has constraints to filter by (ConstraintExists).
    /// </summary>
    public class FilterToolbarControl : ToolStrip
    {
        private const string FIRST_CHARS = "ABCČDEFGHIJKLMNOPQRŘSŠTUVWXYZŽ0123456789";

        private ToolStripLabel lblFilter;
        private ToolStripComboBox cbFilters;
        private ToolStripButton btnActivate;
        private ToolStripSeparator sepFilters;
        private ToolStripDropDownButton ddFastFilters;
        private ToolStripSeparator sepFastFilters;
        private ToolStripDropDownButton ddFirstChar;
        private ToolStripSeparator sepFirstChar;
        private ToolStripButton btnPeriod;
        private DateTimePicker dtpFrom;
        private ToolStripControlHost hostFrom;
        private ToolStripLabel lblTo;
        private DateTimePicker dtpTo;
        private ToolStripControlHost hostTo;

        private bool constraintExists;
        private List<string> filters;
        private string firstChar = string.Empty;
        private bool disableEvents;

        public event ActivateFilterEventHandler OnActivateFilterClicked;
        public event EventHandler OnFirstCharChanged;
        public event EventHandler OnDateFilterChanged;

        public FilterToolbarControl()
        {
            GripStyle = ToolStripGripStyle.Hidden;

            lblFilter = new ToolStripLabel("Filtr:");
            cbFilters = new ToolStripComboBox();
            cbFilters.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFilters.SelectedIndexChanged += new EventHandler(cbFilters_SelectedIndexChanged);
            btnActivate = new ToolStripButton("Použít filtr");
            btnActivate.CheckOnClick = true;
            btnActivate.Click += new EventHandler(btnActivate_Click);
            sepFilters = new ToolStripSeparator();

            ddFastFilters = new ToolStripDropDownButton("Rychlé filtry");
            sepFastFilters = new ToolStripSeparator();

            ddFirstChar = new ToolStripDropDownButton("Skok na písmeno");
            ToolStripMenuItem all = new ToolStripMenuItem("Vše");
            all.Tag = string.Empty;
            all.Click += new EventHandler(firstChar_Click);
            ddFirstChar.DropDownItems.Add(all);
            foreach (char c in FIRST_CHARS)
            {
                ToolStripMenuItem mi = new ToolStripMenuItem(c.ToString());
                mi.Tag = c.ToString();
                mi.Click += new EventHandler(firstChar_Click);
                ddFirstChar.DropDownItems.Add(mi);
            }
            sepFirstChar = new ToolStripSeparator();

            btnPeriod = new ToolStripButton("Vytvořeno od");
            btnPeriod.CheckOnClick = true;
            btnPeriod.Click += new EventHandler(period_Changed);
            dtpFrom = new DateTimePicker();
            dtpFrom.Format = DateTimePickerFormat.Short;
            dtpFrom.Width = 100;
            dtpFrom.ValueChanged += new EventHandler(period_Changed);
            hostFrom = new ToolStripControlHost(dtpFrom);
            lblTo = new ToolStripLabel("do");
            dtpTo = new DateTimePicker();
            dtpTo.Format = DateTimePickerFormat.Short;
            dtpTo.Width = 100;
            dtpTo.ValueChanged += new EventHandler(period_Changed);
            hostTo = new ToolStripControlHost(dtpTo);

            Items.AddRange(new ToolStripItem[] { lblFilter, cbFilters, btnActivate, sepFilters, ddFastFilters, sepFastFilters,
                ddFirstChar, sepFirstChar, btnPeriod, hostFrom, lblTo, hostTo });
            ShowParts();
        }

        /// <summary>
        /// The names of the module's saved filters; null for none.
        /// </summary>
        public List<string> Filters
        {
            get { return filters; }
            set
            {
                filters = value;
                cbFilters.Items.Clear();
                if (filters != null)
                {
                    foreach (string name in filters) cbFilters.Items.Add(name);
                    if (filters.Count > 0) cbFilters.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The names of the module's fast filters; null for none.
        /// </summary>
        public List<string> FastFilters
        {
            set
            {
                ddFastFilters.DropDownItems.Clear();
                if (value != null)
                {
                    foreach (string name in value)
                    {
                        ToolStripMenuItem mi = new ToolStripMenuItem(name);
                        mi.Click += new EventHandler(fastFilter_Click);
                        ddFastFilters.DropDownItems.Add(mi);
                    }
                }
                ShowParts();
            }
        }

        /// <summary>
        /// The module has constraints to filter by.
        /// </summary>
        public bool ConstraintExists
        {
            get { return constraintExists; }
            set
            {
                constraintExists = value;
                ShowParts();
            }
        }

        /// <summary>
        /// Index into Filters of the chosen filter; -1 for none.
        /// </summary>
        public int SelectedFilterIndex
        {
            get { return cbFilters.SelectedIndex; }
        }

        /// <summary>
        /// The chosen saved filter is to be applied.
        /// </summary>
        public bool FilterActive
        {
            get { return btnActivate.Checked; }
        }

        /// <summary>
        /// Index into FastFilters of the checked fast filter; -1 for none.
        /// </summary>
        public int SelectedFastFilterIndex
        {
            get
            {
                for (int i = 0; i < ddFastFilters.DropDownItems.Count; i++)
                {
                    if (((ToolStripMenuItem)ddFastFilters.DropDownItems[i]).Checked) return i;
                }
                return -1;
            }
        }

        /// <summary>
        /// The letter chosen to jump to; empty for none.
        /// </summary>
        public string FirstChar
        {
            get { return firstChar; }
        }

        /// <summary>
        /// The creation dates to show, whole days; null when the period is off. Setting it raises
        /// no event.
        /// </summary>
        public Period Period
        {
            get
            {
                if (!btnPeriod.Checked) return null;
                return new Period(dtpFrom.Value.Date, dtpTo.Value.Date.AddDays(1).AddTicks(-1));
            }
            set
            {
                disableEvents = true;
                try
                {
                    btnPeriod.Checked = value != null;
                    if (value != null)
                    {
                        dtpFrom.Value = value.from.Date;
                        dtpTo.Value = value.to.Date;
                    }
                }
                finally
                {
                    disableEvents = false;
                }
            }
        }

        private void ShowParts()
        {
            lblFilter.Visible = cbFilters.Visible = btnActivate.Visible = sepFilters.Visible = constraintExists;
            btnPeriod.Visible = hostFrom.Visible = lblTo.Visible = hostTo.Visible = sepFirstChar.Visible = constraintExists;
            ddFastFilters.Visible = sepFastFilters.Visible = ddFastFilters.DropDownItems.Count > 0;
        }

        private void RaiseActivateFilterClicked(bool buttonState)
        {
            if (OnActivateFilterClicked != null) OnActivateFilterClicked(this, buttonState);
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            RaiseActivateFilterClicked(btnActivate.Checked);
        }

        private void cbFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing another filter while one is applied applies the new one.
            if (btnActivate.Checked) RaiseActivateFilterClicked(true);
        }

        private void fastFilter_Click(object sender, EventArgs e)
        {
            // At most one fast filter is checked; clicking the checked one releases it.
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            bool check = !clicked.Checked;
            foreach (ToolStripMenuItem mi in ddFastFilters.DropDownItems) mi.Checked = false;
            clicked.Checked = check;
            ddFastFilters.Text = check ? clicked.Text : "Rychlé filtry";
            RaiseActivateFilterClicked(check);
        }

        private void firstChar_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            firstChar = (string)clicked.Tag;
            ddFirstChar.Text = firstChar.Length > 0 ? "Skok na písmeno: " + firstChar : "Skok na písmeno";
            if (OnFirstCharChanged != null) OnFirstCharChanged(this, EventArgs.Empty);
        }

        private void period_Changed(object sender, EventArgs e)
        {
            if (disableEvents) return;
            // The dates matter only while the period is on; turning it on or off always does.
            if (sender != btnPeriod && !btnPeriod.Checked) return;
            if (OnDateFilterChanged != null) OnDateFilterChanged(this, EventArgs.Empty);
        }
    }
}
