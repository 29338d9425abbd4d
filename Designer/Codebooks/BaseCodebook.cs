/*
 * Provides the shared behaviour of a grid-based codebook view over a collection of business
 * objects. It loads the module's saved filters and fast filters, and turns a filter's nested
 * levels into the collection's dynamic SQL tree. It also tracks edit forms opened from the grid,
 * builds the print drop-down from IPrint templates and per-machine stored template paths, and
 * offers text search, mass field replacement and selection handling. Derived views plug in through
 * virtual hooks such as GridSelectionChanged. InitializeCodebook loads settings before print
 * templates, and FinalizeCodebook saves settings before disposing every opened edit form. Toolbar
 * events re-run DoPrepareData and then DoGridSelectionChanged, so the status counts follow the
 * reloaded data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.WaitForm;
using Quaretix.InShop.BusinessLayer;


namespace Quaretix.InShop.Designer.Codebooks
{

    /// <summary>
    ///  base class for peer wiew
    /// </summary>
    public partial class BaseCodebook : UserControl
    {
        #region Public Properties definition

        /// <summary>
        /// Active master edit dialog
        /// </summary>
        public MasterModalDialog MasterModalDialog
        {
            // Plain accessor over the masterModalDialog field; setting it stores the reference
            // with no validation and raises no notification.
            get
            {
                return masterModalDialog;
            }
            set
            {
                masterModalDialog = value;
            }
        }
        #endregion

        #region Public Methods

        #region GIRD related operations

        /// <summary>
        /// event handler for management events from DataGrid
        /// </summary>
        protected void DoGridSelectionChanged()
        {
            // The wait cursor is reset in the finally block below, inside the same guarded branch
            // that reports the record counts.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                try
                {
                    // Returning here still runs the finally block; its guard re-checks
                    // infrastructure, so nothing is sent when it is null.
                    if (infrastructure == null)
                        return;
                    // Asks the module identified by this GUID to show a localized status text
                    // before the possibly slow derived handler runs.
                    infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(new Guid("{C24814E8-9D31-457d-9C64-5C9665ADB07E}"), "UpdateStatusLabelInfo", new object[1] { infrastructure.LanguageManager.GetString(728) });
                    // Pumps pending messages so the status label can repaint before
                    // GridSelectionChanged occupies the UI thread.
                    Application.DoEvents();
                    // Derived classes put their selection-dependent interface updates in this
                    // override; the base version does nothing.
                    GridSelectionChanged();
                }
                catch (Exception ee)
                {
                    // Exceptions from the override are logged and swallowed, so a failing derived
                    // handler does not propagate out of the grid event.
                    ProtocolSender.Instance.LogException(ee, Infrastructure);
                }
            }
            finally
            {
                // Each object in the chain is null-checked because the finally block also runs
                // after the early return, when infrastructure, the collection or the grid may be
                // absent.
                if ((infrastructure != null) && (infrastructure.InterModuleMethodInvoker != null) && (DataCollection != null) && (DataGrid != null) && (DataGrid.SelectedRows != null))
                {
                    // Reports the total items and the selected rows, for example a 120-item
                    // collection with 3 selected rows sends {120, 3}.
                    infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(new Guid("{C24814E8-9D31-457d-9C64-5C9665ADB07E}"), "ShowRecordsCount", new object[2] { DataCollection.Count, DataGrid.SelectedRows.Count });
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Call after grid selection changed<br/>
        /// performe interface upadtes etc
        /// </summary>
        public virtual void GridSelectionChanged()
        {
        }

        /// <summary>
        /// fast access to collection
        /// </summary>
        /// <returns>item in collection, if defined</returns>
        public virtual BaseBusinessObject GetItemFromCollection(int index)
        {
            // Accepts only indexes from 0 to Count - 1; with 5 items, index 5 or -1 gives null, as
            // does a null collection.
            if (dataCollection != null && index >= 0 && index <= dataCollection.Count - 1)
                return dataCollection[index];
            else
                return null;
        }
        #endregion

        #region MasterForm events

        /// <summary>
        /// Search fo specific editors form already opened in appliaction
        /// </summary>
        /// <param name="primaryKeyID">primary key</param>
        /// <returns>Master Form Object if found opener for required primary key, otherwise null</returns>
        public MasterEditForm GetOpenedMasterForm(int primaryKeyID)
        {
            // Only forms in Edit mode are matched, by the primary key of the item at the form's
            // current Index; the first match wins and null means no such form is open.
            MasterEditForm result = null;
            foreach (MasterEditForm m in openedForms)
            {
                if (m.EditorMode == EditorModes.Edit && m.DataCollection[m.Index].PrimaryKey == primaryKeyID)
                {
                    result = m;
                    break;
                }
            }
            return result;
        }
        #endregion

        #region CODEBOOK virtual members
        /// <summary>
        /// Initialize codebook for peer wiew<br/>
        /// Load settings and print templates
        /// </summary>
        public virtual void InitializeCodebook()
        {
            // Settings are loaded before the print templates, so anything the templates depend on
            // from settings is already in place.
            LoadSettings();
            LoadPrintTemplates();
        }

        /// <summary>
        /// Save settings and dispose opened forms
        /// </summary>
        public virtual void FinalizeCodebook()
        {
            // Settings are saved before the forms are disposed.
            SaveSettings();
            if(openedForms.Count>0)
            {
                // Walks the list from the last form to the first, disposing each one, then clears
                // the list so no disposed form stays referenced.
                for(int i = openedForms.Count - 1;i>=0;i--)
                {
                    MasterEditForm m = openedForms[i];
                    m.Dispose();
                    m = null;
                }
                openedForms.Clear();
            }
        }

        /// <summary>
        /// notify editor that active language was changed
        /// </summary>
        /// <param name="language"></param>
        public virtual void ActiveLanguageChanged(Language language)
        {
            // The cast requires every opened form's ClientUserControl to implement
            // IMasterEditControl; any other control raises InvalidCastException and stops the loop
            // before RefreshGrid runs.
            foreach (MasterEditForm m in openedForms)
            {
                IMasterEditControl editControl = (IMasterEditControl)m.ClientUserControl;
                editControl.ActiveLanguageChanged();
            }
            // The grid is refreshed only after every open editor has been notified.
            RefreshGrid();
        }

        /// <summary>
        /// notify editor ,that deafult currency was changed
        /// </summary>
        /// <param name="currency"></param>
        public virtual void DefaultCurrencyChanged(Currency currency)
        {
            // Same pattern as the language change: each open editor is notified through
            // IMasterEditControl, then the grid is redrawn.
            foreach (MasterEditForm m in openedForms)
            {
                IMasterEditControl editControl = (IMasterEditControl)m.ClientUserControl;
                editControl.DefaultCurrencyChanged();
            }
            RefreshGrid();
        }

        /// <summary>
        /// when item succsessfully removed from DB
        /// </summary>
        public virtual void OnItemDeleted()
        {
        }

        /// <summary>
        /// Returns the business object behind the first entry of SelectedRows, which need not be
        /// the lowest selected row. The grid row index is used directly as the collection index.
        /// The result is null when nothing is selected or the index is outside the collection.
        /// </summary>
        public virtual object GetSelectedObject()
        {
            if (DataGrid.SelectedRows.Count == 0)
            {
                return null;
            }
            else
            {
                return GetItemFromCollection(DataGrid.SelectedRows[0].Index);
            }
        }

        #endregion
        #endregion

        #region Private Methods

        #region Filter related operations
        /// <summary>
        /// Load filters for codebook
        /// </summary>
        private void LoadFilters()
        {
            // An empty module ID clears the filter list but leaves FastFilters and the filter
            // combo untouched, because SetFilterNames is not called on this branch.
            if (moduleID == Guid.Empty)
            {
                filters = null;
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // One FilterManager is cached in the infrastructure hashtable and shared by
                    // every codebook; the first caller creates and stores it.
                    FilterManager filterObj = (FilterManager)infrastructure.GetObjectFromHashtable(DesignerInfrastructure.ObjectIdentifier.Filters);
                    if (filterObj == null)
                    {
                        filterObj = new FilterManager(infrastructure);
                        infrastructure.SetObjectToHashtable(DesignerInfrastructure.ObjectIdentifier.Filters, filterObj);
                    }

                    // GetFilters supplies the module's filter list. Each entry is fetched again by
                    // ID with GetFilter, and that result is what gets stored. An empty list sets
                    // filters to null rather than to an empty list.
                    List<Filter> tmpFilters = filterObj.GetFilters(moduleID);
                    if (tmpFilters.Count > 0)
                    {
                        filters = new List<Filter>();
                        foreach (Filter f in tmpFilters)
                        {
                            filters.Add(filterObj.GetFilter(f.ID));
                        }
                    }
                    else filters = null;

                    // Must run after filters is assigned so the combo shows the list just loaded,
                    // or nothing when it is null.
                    SetFilterNames();

                    List<Filter> tmpFastFilters = filterObj.GetFastFilters(moduleID);
                    List<FastFilter> tmpFastFilters2 = new List<FastFilter>();
                    // The prefix comes from the runtime type name, so each derived codebook looks
                    // up its own fast-filter texts.
                    String keyPrefix = getTextKeyPrefix();

                    foreach (Filter f in tmpFastFilters)
                    {
                        // Key example: a derived class named X with a fast filter named Y looks up
                        // "X.FastFilter.Y" in the "Normal" group.
                        String ffName = Infrastructure.LanguageManager.GetString("Normal", keyPrefix + "FastFilter." + f.Name);
                        // When no translation exists, the stored filter name is shown instead.
                        if (String.IsNullOrEmpty(ffName))
                        {
                            ffName = f.Name;
                        }
                        FastFilter ff = new FastFilter(filterObj.GetFilter(f.ID), ffName);
                        tmpFastFilters2.Add(ff);
                    }
                    // The fast filter list is replaced as a whole, keeping the order returned by
                    // GetFastFilters.
                    FastFilters = tmpFastFilters2;
                }
                finally
                {
                    // The cursor is restored even when the manager throws; the exception itself
                    // still propagates to the caller.
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Looks up a text keyed on this control in the "Normal" group. It falls back to defValue
        /// when the infrastructure or language manager is missing, or when the lookup returns null
        /// or an empty string.
        /// </summary>
        private String getText(String key, String defValue)
        {
            if ((Infrastructure != null) && (Infrastructure.LanguageManager != null))
            {
                String retVal = Infrastructure.LanguageManager.GetString(this, "Normal", key);
                if (String.IsNullOrEmpty(retVal))
                {
                    return defValue;
                }
                else
                {
                    return retVal;
                }
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Create internal begin time and and time for selected period
        /// </summary>
        /// <param name="period">period definition</param>
        /// <returns></returns>
        private Filter createFilterForPeriod(Period period)
        {
            // A null period yields no filter, so callers must handle a null result.
            if (period == null)
                return null;

            // Builds one AND level with two DateCreated conditions, from <= DateCreated <= to,
            // both ends inclusive, with AccountID set to 0.
            Filter period_filter = new Filter();

            period_filter.AccountID = 0;

            FilterLevel level = new FilterLevel();
            level.LogicalOperator = EnumLogicalOperator.and;

            SelectCondition select_condition = new SelectCondition();
            select_condition.Constraint = new Constraint();
            select_condition.Constraint.ConstraintName = "DateCreated";
            select_condition.Constraint.DataType = typeof(DateTime);
            select_condition.SearchOperator = EnumSearchOperator.greaterOrEqual;
            select_condition.Value = period.from;

            level.SelectConditions.Add(select_condition);

            // A new condition object is needed here; changing the first one would alter the
            // condition already added to the level.
            select_condition = new SelectCondition();
            select_condition.Constraint = new Constraint();
            select_condition.Constraint.ConstraintName = "DateCreated";
            select_condition.Constraint.DataType = typeof(DateTime);
            select_condition.SearchOperator = EnumSearchOperator.lessOrEqual;
            select_condition.Value = period.to;

            level.SelectConditions.Add(select_condition);

            period_filter.Levels.Add(level);

            return period_filter;
        }

        /// <summary>
        /// Prefix of text keys based on inherited type
        /// </summary>
        private string getTextKeyPrefix()
        {
            // Only the simple type name is used, without the namespace, so two codebook types with
            // the same class name would share keys.
            string result = this.GetType().Name;
            result += ".";
            return result;
        }

        /// <summary>
        /// fill filters combobox with filter names
        /// </summary>
        private void SetFilterNames()
        {
            // A null filter list passes null to the combo; otherwise the names are passed in the
            // same order as filters.
            if (filters == null)
                ftcFilter.Filters = null;
            else
            {
                List<string> names = new List<string>();
                foreach (Filter f in filters) names.Add(f.Name);
                ftcFilter.Filters = names;
            }
        }

        /// <summary>
        /// Select internal operator
        /// </summary>
        /// <param name="logicalOperator"></param>
        /// <returns></returns>
        private BusinessLayer.DynSql.EnumBindOperator GetEnumBindOperator(EnumLogicalOperator logicalOperator)
        {
            // The negated operators map to plain and/or here; ProcessLevelToCollection inserts the
            // negation as a separate NOT node above the level. Unknown values fall back to and.
            switch (logicalOperator)
            {
                case EnumLogicalOperator.and: return BusinessLayer.DynSql.EnumBindOperator.and;
                case EnumLogicalOperator.andNot: return BusinessLayer.DynSql.EnumBindOperator.and;
                case EnumLogicalOperator.or: return BusinessLayer.DynSql.EnumBindOperator.or;
                case EnumLogicalOperator.orNot: return BusinessLayer.DynSql.EnumBindOperator.or;
                default: return BusinessLayer.DynSql.EnumBindOperator.and;
            }
        }

        /// <summary>
        /// select internal operator for condition compare
        /// </summary>
        /// <param name="searchOperator"></param>
        /// <returns></returns>
        private BusinessLayer.DynSql.EnumCompareOperator GetEnumCompareOperator(EnumSearchOperator searchOperator)
        {
            // The string operators map to in_, and the wildcard pattern itself is built in
            // ProcessLevelToCollection. Unknown operators fall back to eq.
            switch (searchOperator)
            {
                case EnumSearchOperator.contain: return BusinessLayer.DynSql.EnumCompareOperator.in_;
                case EnumSearchOperator.corresponds: return BusinessLayer.DynSql.EnumCompareOperator.in_;
                case EnumSearchOperator.different: return BusinessLayer.DynSql.EnumCompareOperator.not;
                case EnumSearchOperator.equal: return BusinessLayer.DynSql.EnumCompareOperator.eq;
                case EnumSearchOperator.greater: return BusinessLayer.DynSql.EnumCompareOperator.gt;
                case EnumSearchOperator.greaterOrEqual: return BusinessLayer.DynSql.EnumCompareOperator.gtOrEq;
                case EnumSearchOperator.less: return BusinessLayer.DynSql.EnumCompareOperator.lt;
                case EnumSearchOperator.lessOrEqual: return BusinessLayer.DynSql.EnumCompareOperator.ltOrEq;
                // notContain and notCorrespond map to the same pattern match as contain and
                // corresponds. Their negation is added as a NOT node in ProcessLevelToCollection.
                case EnumSearchOperator.notContain: return BusinessLayer.DynSql.EnumCompareOperator.in_;
                case EnumSearchOperator.notCorrespond: return BusinessLayer.DynSql.EnumCompareOperator.in_;
                // The two day-range operators pair with the DateAdd expression built in
                // ProcessLevelToCollection: insideLastXDays keeps values at or after now minus X
                // days, and outsideLastXDays keeps values at or before that point.
                case EnumSearchOperator.insideLastXDays: return BusinessLayer.DynSql.EnumCompareOperator.gtOrEq;
                case EnumSearchOperator.outsideLastXDays: return BusinessLayer.DynSql.EnumCompareOperator.ltOrEq;
                default: return BusinessLayer.DynSql.EnumCompareOperator.eq;
            }
        }

        /// <summary>
        /// Set internal filter to collection
        /// </summary>
        /// <param name="filter">what filters use</param>
        /// <param name="collection">collecion for appply filter</param>
        protected void ApplyFilterToCollection(Filter filter, BasicCollection collection)
        {
            // Passes a null parent so the first level attaches under the collection's
            // DynamicSql.FilterRoot.
            ProcessLevelToCollection(filter.Levels, collection, null);
        }

        /// <summary>
        /// Process filter definition for roots collection
        /// </summary>
        /// <param name="levels">list of filter levels</param>
        /// <param name="collection">collecion for appply filters</param>
        /// <param name="parentBind">parent bind for root bind</param>
        private void ProcessLevelToCollection(BindingList<FilterLevel> levels, BasicCollection collection, BusinessLayer.DynSql.FilterBindOperator parentBind)
        {
            // Builds the dynamic SQL tree level by level. parentBind is overwritten inside the
            // loop, so from the second level on a level attaches under the operator node of the
            // preceding level. Example: levels [A and, B orNot] with no parent create root >
            // AND(A) > NOT > OR(B conditions).
            BusinessLayer.DynSql.FilterBindOperator filterBind;

            foreach (FilterLevel level in levels)
            {
                filterBind = null;

                // Only a null parent falls back to the collection root; on later iterations
                // parentBind already holds the previous level's operator node.
                if (parentBind == null)
                {
                    filterBind = collection.DynamicSql.FilterRoot;
                }
                else
                {
                    filterBind = parentBind;
                }

                // A negated level gets a NOT node first, and its own and/or node is hung beneath
                // that NOT.
                if (level.LogicalOperator == EnumLogicalOperator.andNot || level.LogicalOperator == EnumLogicalOperator.orNot)
                {
                    BusinessLayer.DynSql.FilterBindOperator fbo = filterBind.AddFilterOperator(BusinessLayer.DynSql.EnumBindOperator.not);
                    filterBind = fbo;
                }

                // The new operator node becomes parentBind, which receives this level's
                // conditions, its child levels and any following sibling levels.
                parentBind = filterBind.AddFilterOperator(GetEnumBindOperator(level.LogicalOperator));

                BusinessLayer.DynSql.WhereFilterValue filterValue;

                foreach (SelectCondition condition in level.SelectConditions)
                {
                    BusinessLayer.DynSql.FilterBindOperator valueBind = parentBind;
                    // Negated pattern operators get their own NOT > AND branch, so only this
                    // condition is inverted while its siblings stay directly under parentBind.
                    if (condition.SearchOperator == EnumSearchOperator.notContain || condition.SearchOperator == EnumSearchOperator.notCorrespond)
                        valueBind = parentBind.AddFilterOperator(BusinessLayer.DynSql.EnumBindOperator.not).AddFilterOperator(BusinessLayer.DynSql.EnumBindOperator.and);
                    // The constraint is resolved by name from the business configuration, and the
                    // compare operator is set from the search operator before the value is
                    // prepared.
                    filterValue = valueBind.AddFilterValue(infrastructure.BusinessCore.Config.GetConstraint(condition.Constraint.ConstraintName));
                    filterValue.CompareOperator = GetEnumCompareOperator(condition.SearchOperator);

                    // For string values, user wildcards are converted: ? becomes _ and * becomes
                    // %, while a literal % becomes [%]. % is escaped before * is converted, so the
                    // % produced from * stays a wildcard. Example: " a*b? " trims to "a*b?",
                    // giving "a%b_", and contain wraps it as "%a%b_%".
                    if ((condition.SearchOperator == EnumSearchOperator.contain || condition.SearchOperator == EnumSearchOperator.notContain) && condition.Value.GetType() == typeof(string))
                    {
                        string newValue = condition.Value.ToString().Trim().Replace("%", "[%]").Replace('?', '_').Replace('*', '%');

                        // A value that is empty after trimming becomes "%", which matches any
                        // value.
                        if (newValue == string.Empty)
                            newValue = "%";
                        else
                            newValue = "%" + newValue + "%";

                        filterValue.Value = newValue;
                    }
                    else
                        if ((condition.SearchOperator == EnumSearchOperator.corresponds || condition.SearchOperator == EnumSearchOperator.notCorrespond) && condition.Value.GetType() == typeof(string))
                        {
                            // Same conversion as contain, but only a trailing % is added, giving a
                            // prefix match: "abc" becomes "abc%", and "ab*" becomes "ab%%".
                            string newValue = condition.Value.ToString().Trim().Replace("%", "[%]").Replace('?', '_').Replace('*', '%');

                            if (newValue ==  string.Empty)
                                newValue = "%";
                            else
                                newValue = newValue + "%";

                            filterValue.Value = newValue;
                        }
                        else
                            if (condition.SearchOperator == EnumSearchOperator.insideLastXDays)
                            {
                                // The value must be a boxed double, or the unboxing cast throws.
                                // It is negated into a date expression: 7.0 gives "DateAdd(day,
                                // -7, GetDate())", compared with gtOrEq.
                                filterValue.Value = "DateAdd(day, " + (-((double)condition.Value)).ToString() + ", GetDate())";
                            }
                            else
                                if (condition.SearchOperator == EnumSearchOperator.outsideLastXDays)
                                {
                                    // Builds the same cutoff expression as insideLastXDays, but it
                                    // is paired with ltOrEq, so it selects values at or before the
                                    // cutoff.
                                    filterValue.Value = "DateAdd(day, " + (-((double)condition.Value)).ToString() + ", GetDate())";
                                }
                                else
                                    filterValue.Value = condition.Value;
                }

                // A level with no child levels ends the recursion for that branch.
                if (level.ChildLevels.Count > 0)
                {
                    // Child levels are passed this level's operator, so they attach under it.
                    ProcessLevelToCollection(level.ChildLevels, collection, parentBind);
                }
            }
        }
        #endregion

        /// <summary>
        /// The button state argument is not used. Any activation reloads the data and then updates
        /// the status counts, and errors are logged instead of propagating.
        /// </summary>
        private void ftcFilter_OnActivateFilterClicked(object sender, bool buttonState)
        {
            try
            {
                DoPrepareData();
                DoGridSelectionChanged();
            }
            catch (Exception ee)
            {
                ProtocolSender.Instance.LogException(ee, infrastructure);
            }
        }

        private void CheckConstraints()
        {
            // The stored procedure's scalar result counts as "constraints exist" only when it
            // equals 1; any other value, including 0, sets the flag to false.
            int constraintsExist = Convert.ToInt32(infrastructure.DbEngine.ExecuteScalar("DSG_Filters_ModuleConstraintsExists", moduleID));
            ftcFilter.ConstraintExists = (constraintsExist == 1);
        }
        #region REPORTS PRINT definitions
        /// <summary>
        /// Create dropdown menu buttons for specific printout
        /// </summary>
        private void CreatePrintButtons()
        {
            // The flag is set before any check, so the menu is built at most once, even when the
            // control does not print or has no templates.
            if (printButtonsCreated) return;

            printButtonsCreated = true;
            // Check is usercontrol supporting printing
            if (this.GetType().GetInterface("Quaretix.InShop.Designer.Modules.IPrint") != null &&
                (this as IPrint).SupportPrinting) {
                //Get print templates collection
                List<PrinterTemplate> prn_template_collection = (this as IPrint).GetPrintTemplates();
                // A null template list ends the build here, and printButton and
                // removeTemplateButton stay unset.
                if(prn_template_collection == null) return;
                //check the collection for some items
                if (prn_template_collection.Count > 0)
                {
                    //add splitter
                    tsToolStrip.Items.Add(new ToolStripSeparator());
                    //print button
                    printButton = new ToolStripDropDownButton();
                    // Two parallel menus are built: printButton on the toolbar and printStrip for
                    // the context menu. Each entry is created twice because a ToolStripItem can
                    // belong to only one owner collection.
                    printButton.Image = Properties.Resources.printer;
                    printButton.Text = Infrastructure.LanguageManager.GetString(1772);
                    printButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    printStrip = new ToolStripMenuItem();
                    printStrip.Image = Properties.Resources.printer;
                    printStrip.Text = Infrastructure.LanguageManager.GetString(1772);

                    (printStrip as ToolStripMenuItem).DropDownDirection = ToolStripDropDownDirection.Right;
                    // The toolbar button is added before its items exist; items added to
                    // DropDownItems later still appear in it.
                    tsToolStrip.Items.Add(printButton);
                    //add all printouts
                    for (int i = 0; i < prn_template_collection.Count; i++)
                    {
                        // A template without its own image falls back to the printer icon. The Tag
                        // keeps the template for printButton_Click.
                        ToolStripMenuItem mi = new ToolStripMenuItem(prn_template_collection[i].TemplateName, prn_template_collection[i].Image != null ? prn_template_collection[i].Image : Properties.Resources.printer);
                        mi.Tag = prn_template_collection[i];
                        mi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        mi.Click += new EventHandler(printButton_Click);
                        mi.TextImageRelation = TextImageRelation.ImageBeforeText;
                        printButton.DropDownItems.Add(mi);
                        // A second, separate item for the same template goes to printStrip;
                        // reusing mi would move it out of the toolbar drop-down.
                        mi = new ToolStripMenuItem(prn_template_collection[i].TemplateName, prn_template_collection[i].Image != null ? prn_template_collection[i].Image : Properties.Resources.printer);
                        mi.Tag = prn_template_collection[i];
                        mi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        mi.Click += new EventHandler(printButton_Click);
                        mi.TextImageRelation = TextImageRelation.ImageBeforeText;
                        (printStrip as ToolStripMenuItem).DropDownItems.Add(mi);
                    }
                    //add own print templates menu item
                    ToolStripMenuItem ownTemplateToolStripMenuItem = new ToolStripMenuItem("Podle vlastní šablony...", Properties.Resources.printer);
                    ownTemplateToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    ownTemplateToolStripMenuItem.Click += new EventHandler(printButtonByOwnTemplate_Click);
                    ownTemplateToolStripMenuItem.TextImageRelation = TextImageRelation.ImageBeforeText;
                    printButton.DropDownItems.Add(ownTemplateToolStripMenuItem);
                    // Context-menu copy of the own-template entry, wired to the same click handler
                    // as the toolbar one.
                    ownTemplateToolStripMenuItem = new ToolStripMenuItem(infrastructure.LanguageManager.GetString(2670), Properties.Resources.printer);
                    ownTemplateToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    ownTemplateToolStripMenuItem.Click += new EventHandler(printButtonByOwnTemplate_Click);
                    ownTemplateToolStripMenuItem.TextImageRelation = TextImageRelation.ImageBeforeText;
                    (printStrip as ToolStripMenuItem).DropDownItems.Add(ownTemplateToolStripMenuItem);
                    //add separator
                    printButton.DropDownItems.Add(new ToolStripSeparator());
                    //add item for change of reports
                    ownTemplateToolStripMenuItem = new ToolStripMenuItem(infrastructure.LanguageManager.GetString(3510), Properties.Resources.btnAddProperty);
                    ownTemplateToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    ownTemplateToolStripMenuItem.Click += new EventHandler(AddOwnPrintButtonTemplate_Click);
                    ownTemplateToolStripMenuItem.TextImageRelation = TextImageRelation.ImageBeforeText;
                    printButton.DropDownItems.Add(ownTemplateToolStripMenuItem);
                    // This submenu has no click handler of its own; AddItemToPrintMenu fills it
                    // with one removal entry per stored template file.
                    removeTemplateButton = new ToolStripMenuItem(infrastructure.LanguageManager.GetString(3511), Properties.Resources.btnDeleteProperty);
                    removeTemplateButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    removeTemplateButton.TextImageRelation = TextImageRelation.ImageBeforeText;
                    printButton.DropDownItems.Add(removeTemplateButton);

                    // Template file entries added by AddItemToPrintMenu are appended after this
                    // trailing separator.
                    printButton.DropDownItems.Add(new ToolStripSeparator());

                    // The print submenu joins the context menu only when that menu already has
                    // items, and a separator is placed before it.
                    if (printStrip != null && ContextMenuStrip.Items.Count > 0)
                    {
                        ContextMenuStrip.Items.Add(new ToolStripSeparator());
                        ContextMenuStrip.Items.Add(printStrip);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Loads the template file paths stored for this codebook type, machine and user, and adds
        /// one menu pair for each. AddItemToPrintMenu dereferences printButton and
        /// removeTemplateButton, so CreatePrintButtons must have built them first.
        /// </summary>
        private void LoadPrintTemplates()
        {
            try
            {
                // The section is formatted with the codebook's type name and the key with the
                // machine and user names, so each Windows user on each machine keeps a separate
                // list.
                if (infrastructure.SQLConfig.ValueExists(string.Format(CONFIG_SECTION_NAME,
                    this.GetType().Name), string.Format(CONFIG_PRINT_TEMPLATE_COMPUTER_USER,
                    System.Environment.MachineName, System.Environment.UserName)))
                {
                    string val = infrastructure.SQLConfig.ReadString(string.Format(CONFIG_SECTION_NAME,
                    this.GetType().Name), string.Format(CONFIG_PRINT_TEMPLATE_COMPUTER_USER,
                    System.Environment.MachineName, System.Environment.UserName));
                    // Paths are separated by ';'. A value such as "a;b;" gives three entries; the
                    // trailing empty one is skipped by AddItemToPrintMenu.
                    string[] items = val.Split(';');
                    foreach (string file in items)
                    {
                        AddItemToPrintMenu(file);
                    }
                }
            } catch (Exception)
            {
                throw;
            }
        }

        private void AddItemToPrintMenu(string fullFileName)
        {
            try
            {
                // Empty or null paths add nothing.
                if (String.IsNullOrEmpty(fullFileName))
                {
                    return;
                }
                PrinterTemplate printTemplate = new Modules.PrinterTemplate();
                // Paths over 46 characters are shortened to the first 3 characters, "..." and the
                // last 40, so a 60-character path is shown as 46 characters; a path of exactly 46
                // is kept whole.
                string name = fullFileName.Length > 46 ? fullFileName.Substring(0, 3) + "..." + fullFileName.Substring(fullFileName.Length - 40) :
                    fullFileName;
                ToolStripMenuItem mi = new ToolStripMenuItem(name);
                mi.Click += new EventHandler(removeTemplateFromMenu_Click);
                // The removal item and the print item share a fresh GUID in AccessibleName and
                // carry the full path in AccessibleDescription, which gives a common key for the
                // pair.
                mi.AccessibleName = Guid.NewGuid().ToString();
                mi.AccessibleDescription = fullFileName;
                ToolStripMenuItem subMi = new ToolStripMenuItem(name);
                subMi.Click += new EventHandler(printWithTemplateFromMenu_Click);
                subMi.AccessibleName = mi.AccessibleName;
                subMi.AccessibleDescription = fullFileName;

                removeTemplateButton.DropDownItems.Add(mi);
                printButton.DropDownItems.Add(subMi);
            }
            catch (Exception e)
            {
                // The error is logged and rethrown, so the loop in LoadPrintTemplates stops at the
                // first failing entry.
                ProtocolSender.Instance.LogException(e, Infrastructure);
                throw;
            }
        }

        /// <summary>
        /// Copies the value of one column in row RowID to the same property of every other selected
        /// row, then saves the collection and reports the counts. RowID and ColumnID index the
        /// collection and the grid definition columns.
        /// </summary>
        protected virtual void MassFieldReplace(int RowID, int ColumnID, bool Rewrite)
        {
            try
            {
                GridColumn gc = DataGrid.GridDefinition.Columns[ColumnID];
                // Columns marked MassReplaceDisabled are refused with an error dialog naming the
                // column, and nothing is changed.
                if (gc.MassReplaceDisabled)
                {
                    StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(0),
                        string.Format(infrastructure.LanguageManager.GetString(2589),
                        infrastructure.LanguageManager.GetString(gc.NameTextID)),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                object value = 0;
                PropertyInfo pi = null;

                // The property is resolved by its full name through GetPropertyInfoEx; when it
                // cannot be found, the method ends without any message.
                pi = DataCollection[RowID].GetPropertyInfoEx(gc.PropertyFullName);
                if (pi != null)
                {
                    value = pi.GetValue(DataCollection[RowID], null);
                    Cursor.Current = Cursors.WaitCursor;
                    WaitFormHelper wait = new WaitFormHelper(infrastructure, false);
                    int replaced = 0;
                    try
                    {
                        wait.SetInfoLabel(infrastructure.LanguageManager.GetString(2545));
                        wait.SetProgressBarMaxValue(dgGrid.SelectedRows.Count);
                        wait.Show();
                        for (int i = 0; i < DataGrid.SelectedRows.Count; i++)
                        {
                            // The source row is skipped, so it is neither overwritten nor counted.
                            if (RowID != DataGrid.SelectedRows[i].Index)
                            {
                                bool save = true;
                                // Without Rewrite, only target rows whose current value is null
                                // are filled, and existing values are kept.
                                if (!Rewrite) save = pi.GetValue(DataCollection[DataGrid.SelectedRows[i].Index], null) == null;
                                if (save)
                                {
                                    pi.SetValue(DataCollection[DataGrid.SelectedRows[i].Index], value, null);
                                    replaced++;
                                }
                            }
                            // Progress is reported with the 0-based loop index for every selected
                            // row, including the source row.
                            wait.SetProgressBarValue(i);
                        }
                    }
                    finally
                    {
                        wait.Hide();
                        wait.Dispose();
                        wait.Dispose();
                        Cursor.Current = Cursors.Default;
                    }

                    // The collection is saved after the wait form closes, and it is saved even
                    // when no row was changed.
                    DataCollection.BasicCollection.SaveCollection(true);

                    RefreshGrid();
                    // The skipped count is the selected rows minus the replaced rows minus one for
                    // the source row: 10 selected rows with 6 replaced report 6 and 3.
                    StandardHTMLDialog.Show(Infrastructure.LanguageManager.GetString(2547),
                        string.Format(Infrastructure.LanguageManager.GetString(2546),
                        replaced, ((DataGrid.SelectedRows.Count - replaced) - 1)),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (Exception)
            {
                // Any failure, including one from saving, shows one generic message, and the
                // exception is not logged.
                StandardHTMLDialog.Show(Infrastructure.LanguageManager.GetString(2547),
                    Infrastructure.LanguageManager.GetString(2548),
                    MessageBoxButtons.OK);
            }
        }

        private void SimpleMassReplace(int RowID, int ColumnID, bool Rewrite)
        {
            // The dialog starts with the given row, column and rewrite values, and the replacement
            // uses the values read back from it, so the user's changes in the dialog apply.
            SimpleMassReplace sm = new SimpleMassReplace();
            sm.ColIndex = ColumnID;
            sm.Infrastructure = infrastructure;
            sm.CodeBook = this;
            sm.RowID = RowID;
            sm.Rewrite = Rewrite;
            if (sm.ShowDialog(this) == DialogResult.OK)
            {
                MassFieldReplace(sm.RowID, sm.ColIndex, sm.Rewrite);
            }
        }

        #region dataGrid methods
        /// <summary>
        /// Returns the smallest index among the selected rows whatever order SelectedRows lists
        /// them in, for example 7, 2, 5 gives 2; -1 means nothing is selected.
        /// </summary>
        private int GetFirstRowInSelected()
        {
            int result = -1;
            for (int i = 0; i < DataGrid.SelectedRows.Count; i++)
            {
                if (result == -1)
                    result = DataGrid.SelectedRows[i].Index;
                else
                    if (result > DataGrid.SelectedRows[i].Index)
                        result = DataGrid.SelectedRows[i].Index;
            }
            return result;
        }
        #region Search
        /// <summary>
        /// Searches every visible column, the same as passing -1 as the cell index.
        /// </summary>
        private int SearchInDataGrid(string Text, out Int32 cellid)
        {
            return SearchInDataGrid(Text, -1, out cellid);
        }
        /// <summary>
        /// Search data grid for some exists text
        /// </summary>
        /// <param name="Text">Searching text</param>
        /// <param name="searchCellIndex">index of cell where search (-1 everywhere)</param>
        /// <param name="cellid">where was found cell index</param>
        /// <returns></returns>
        private int SearchInDataGrid(string Text, int searchCellIndex, out Int32 cellid)
        {
            // Returns the matching row index with its column in cellid, -1 when nothing is found
            // after wrapping around, and -2 when the search is cancelled or the wrap-around is
            // declined.
            cellid = 0;
            int startindex = 0;

            if (DataGrid.SelectedRows.Count > 0)
            {
                // The search starts just after the first selected row, so repeated calls move on
                // to the next match.
                startindex = DataGrid.SelectedRows[0].Index + 1;
            }

            DataGrid.ClearSelection();

            // _searching stays true while the loop runs. Pumping messages every
            // DOUBLE_CLICK_TIMER_INTERVAL rows keeps the UI responsive and lets other handlers
            // clear runSearch, which is checked on each row.
            _searching = true;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                
                for (int i = startindex; i < DataGrid.RowCount; i++)
                {
                    DataGridViewRow row = DataGrid.Rows[i];
                    if (i % DOUBLE_CLICK_TIMER_INTERVAL == 0)
                    {
                        Application.DoEvents();
                    }
                    if (runSearch)
                    {
                        // With -1, only visible cells are checked. A specific index checks that
                        // cell whether it is visible or not.
                        if (searchCellIndex == -1)
                        {
                            foreach (object o in row.Cells)
                            {
                                DataGridViewCell cell = (DataGridViewCell)o;
                        
                            if (cell.Visible)
                            {
                                if (cell.Value != null)
                                {
                                    // Matching is a case-insensitive substring test under the
                                    // current culture on each cell's string form.
                                    if (cell.Value.ToString().IndexOf(Text, 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                                    {
                                        cellid = cell.ColumnIndex;
                                        return i;
                                    }
                                }
                            }
                        }
                        }
                        else
                        {
                            DataGridViewCell cell = row.Cells[searchCellIndex];
                            if (cell.Value != null)
                            {
                                if (cell.Value.ToString().IndexOf(Text, 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                                {
                                    cellid = cell.ColumnIndex;
                                    return i;
                                }
                            }
                        }
                    }
                    else
                        return -2;
                    
                }
            }
            finally
            {
                // The cursor and _searching are restored on every exit, including an early return
                // on a match.
                this.Cursor = this.DefaultCursor;
                _searching = false;
            }
            // After reaching the end, the user is asked whether to search again from the top.
            DialogResult dr = StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(2253),
                string.Format(infrastructure.LanguageManager.GetString(2254), Text),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                _searching = true;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The second pass starts at row 0 and covers all cells, invisible ones
                    // included, without the searchCellIndex limit. runSearch is checked only on
                    // the rows where messages are pumped.
                    for (int i = 0; i < DataGrid.RowCount; i++)
                    {
                        if (i % DOUBLE_CLICK_TIMER_INTERVAL == 0)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            if (!runSearch) return -2;
                        }
                        DataGridViewRow row = DataGrid.Rows[i];
                        foreach (object o in row.Cells)
                        {
                            DataGridViewCell cell = (DataGridViewCell)o;
                            if (cell.Value != null)
                            {
                                if (cell.Value.ToString().IndexOf(Text, 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                                {
                                    cellid = cell.ColumnIndex;
                                    return i;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    _searching = false;
                    this.Cursor = this.DefaultCursor;
                }
            }
            else
                return -2;
            return -1;
        }
        #endregion
        #endregion

        #region Filter Toolbar Events that are triggered by the toolbar
        /// <summary>
        /// Forwards the first-character change to OnFirstCharChanged and logs any error instead of
        /// letting it propagate.
        /// </summary>
        private void FilterToolbarControl_OnFirstCharChanged(object sender, EventArgs e)
        {
            try
            {
                OnFirstCharChanged();
            }
            catch (Exception ee)
            {
                ProtocolSender.Instance.LogException(ee, Infrastructure);
            }
        }

        /// <summary>
        /// Reloads the data, updates the status counts, then calls SaveSettings. If loading fails,
        /// the exception skips the save and is only logged.
        /// </summary>
        private void FilterToolbarControl_OnDateFilterChanged(object sender, EventArgs e)
        {
            try
            {
                DoPrepareData();
                DoGridSelectionChanged();
                SaveSettings();
            }
            catch (Exception ee)
            {
                ProtocolSender.Instance.LogException(ee, infrastructure);
            }
        }
        #endregion
        #endregion
    }
}
