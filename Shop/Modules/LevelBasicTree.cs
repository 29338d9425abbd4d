/*
 * Server tree control that builds a navigation tree of shop levels. CreateChildControls first
 * takes the friendly-URL manager, then fills every unset option from the "LevelsTree"
 * configuration. It then asks the ShopManager to process the "LevelTree" tag and turns the
 * returned Tree into nodes, recursing depth-first. Each node gets either a friendly URL or a
 * shop.aspx action URL, with ParamsToUrl appended. The node of the current level is marked
 * selected and its ancestors are expanded. Nullable option fields mean "not set in markup", which
 * lets ReadConfig tell markup values from configured defaults. Render drops the ShopManager and
 * URL-manager references after output.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;

using squishyWARE.WebComponents.squishyTREE;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules
{
    [ToolboxData("<{0}:LevelBasicTree runat=server></{0}:LevelBasicTree>")]
    public class LevelBasicTree : TreeView, IInShopAdvancedTag
    {
        /// <summary>
        /// Name of the configuration section from which GetConfigValue reads every default.
        /// </summary>
        private const string CONFIG_LABEL = "LevelsTree";
        private bool _Expanded = false;
        /// <summary>
        /// True once Action holds anything other than "DoChangeLevel" in any letter case. It forces
        /// shop.aspx action URLs even where a friendly URL could be built.
        /// </summary>
        private bool _ActionChanged = false;
        private string _Action = "DoChangeLevel";
        /// <summary>
        /// Query text appended to every node URL. When it is empty, nothing is appended.
        /// </summary>
        private string _ParamsToUrl = String.Empty;
        /// <summary>
        /// A zero value marks this field unset, so ReadConfig replaces it from configuration
        /// (default 1). The same marker applies to IDRootLevel and ExpandedLevelCount.
        /// </summary>
        private int _RootLevelType = 0;
        private int _IDRootLevel = 0;
        /// <summary>
        /// ReadConfig replaces 0 with the configured value (default 1). If the configuration itself
        /// yields 0, PopulateNodes calls ExpandAll instead of expanding node by node.
        /// </summary>
        private int _ExpandedLevelCount = 0;

        /// <summary>
        /// Created lazily by the SM property and cleared in Render, so the next access looks it up
        /// again.
        /// </summary>
        private Quaretix.InShop.ShopManager.ShopManager _SM;

        private IFriendlyURLManager _FriendlyURLManager;

        /// <summary>
        /// The UnDefined name marks ordering as unset. ReadConfig compares it without regard to
        /// case and then loads OrderingType from configuration, with "ByClient" as the default.
        /// </summary>
        private string _OrderingType = EnumOrderingType.UnDefined.ToString();
        private string _Class;
        private string _Restrictions;
        private string _RootLevel;
        /// <summary>
        /// In these nullable flags, null means the markup did not set the option, and ReadConfig
        /// fills it from configuration. The public getters report null as false.
        /// </summary>
        private bool? _ShowNodeIcons = null;
        private bool? _ShowEmptyLevels = null;
        private bool? _ShowItemCount = null;
        private bool? _ShowItemsCountSubLevelsInclude = null;
        private bool? _ShowFilterTree = null;
        private bool? _ShowTopLevel;
        private bool? _TopItemLinkDisable;
        /// <summary>
        /// ShowHidden starts as false rather than null, and ReadConfig never reads it from
        /// configuration.
        /// </summary>
        private bool? _ShowHidden = false;

        #region Consts, enums and Props ...


        /// <summary>
        /// Implemented explicitly and returns null, so the control supplies no advanced tag
        /// information.
        /// </summary>
        InShopAdvancedTagInfo IInShopAdvancedTag.GetAdvancedTagInfo()
        {
            return null;
        }
        /// <summary>
        /// On first access this takes the ShopManager of the current page when the HTTP handler is
        /// a Page, reading it through IInShopBasePage. Otherwise it creates a new ShopManager. The
        /// instance is cached until Render clears it.
        /// </summary>
        public ShopManager.ShopManager SM
        {
            get
            {
                if (this._SM == null)
                {
                    System.Web.IHttpHandler h = HttpContext.Current.Handler;
                    if (h is System.Web.UI.Page)
                        this._SM = (h as IInShopBasePage).ShopManager;
                    else this._SM = new ShopManager.ShopManager();
                }
                return _SM;
            }
        }

        /// <summary>
        /// Css třída prvků seznamu
        /// </summary>
        public string Class
        {
            get { return this._Class; }
            set { this._Class = value; }
        }

        public bool Expanded
        {
            get { return this._Expanded; }
            set { this._Expanded = value; }
        }


        public string Restrictions
        {
            get { return this._Restrictions; }
            set { this._Restrictions = value; }
        }

        /// <summary>
        /// Akce pro přechody mezi úrovněmi
        /// </summary>
        public string Action
        {
            get { return this._Action; }
            set
            {
                this._Action = value;
                // Assigning "DoChangeLevel" again, in any letter case, resets the flag to false,
                // so URLs go back to friendly URLs where these can be built.
                this._ActionChanged = this._Action.ToLower() != "dochangelevel";
            }
        }

        /// <summary>
        /// Parametry k URL je ve tvaru param1=value1&amp;param2=value2 atd., pripadne &amp; nemusi byt.
        /// V pripade pouziti zadne (ani zadne spravne), bude vychozi "".
        /// </summary>
        public string ParamsToUrl
        {
            get { return this._ParamsToUrl; }
            set { this._ParamsToUrl = value; }
        }

        [Bindable(true)]
        public int RootLevelType
        {
            get { return this._RootLevelType; }
            set { _RootLevelType = value; }
        }

        [Bindable(true)]
        public int IDRootLevel
        {
            get { return this._IDRootLevel; }
            set { _IDRootLevel = value; }
        }

        [ParsingType(ParseType.Int), Bindable(true), Category("Data"), DisplayName("RootLevel")]
        public string RootLevel
        {
            get { return this._RootLevel; }
            set { this._RootLevel = value; }
        }

        [Bindable(true)]
        public int ExpandedLevelCount
        {
            get { return this._ExpandedLevelCount; }
            set
            {
                this._ExpandedLevelCount = value;
            }
        }

        [Bindable(true)]
        public bool ShowNodeIcons
        {
            get { return this._ShowNodeIcons == null ? false : (bool)this._ShowNodeIcons; }
            set { this._ShowNodeIcons = value; }
        }

        /// <summary>
        /// zda zobrazí i prázdné kategorie
        /// </summary>
        [Bindable(true)]
        public bool ShowEmptyLevels
        {
            get { return this._ShowEmptyLevels == null ? false : (bool)this._ShowEmptyLevels; }
            set { this._ShowEmptyLevels = value; }
        }

        /// <summary>
        /// Zda zobrazovat pocet produktu v levelech
        /// </summary>
        [Bindable(true)]
        public bool ShowItemCount
        {
            get { return this._ShowItemCount == null ? false : (bool)this._ShowItemCount; }
            set { this._ShowItemCount = value; }
        }

        [Bindable(true)]
        public string ShowItemsCountSubLevelsInclude
        {
            // The option is exposed as text: "True" or "False" from bool.ToString, and "False"
            // while the option is unset.
            get { return this._ShowItemsCountSubLevelsInclude != null ? this._ShowItemsCountSubLevelsInclude.Value.ToString() : false.ToString(); }
            set
            {
                bool result;
                // Text that does not parse as a boolean after trimming leaves the previous value,
                // so an unset option stays null and configuration decides. For example, " true "
                // parses to true.
                if (bool.TryParse(value.Trim(), out result))
                    this._ShowItemsCountSubLevelsInclude = result;
            }
        }

        [Bindable(true)]
        public bool ShowFilterTree
        {
            get { return this._ShowFilterTree == null ? false : (bool)this._ShowFilterTree; }
            set { this._ShowFilterTree = value; }
        }

        public bool ShowHidden
        {
            get { return _ShowHidden == null ? false : (bool)_ShowHidden; }
            set { this._ShowHidden = value; }
        }

        public string OrderingType
        {
            get { return _OrderingType; }
            set { _OrderingType = value; }
        }

        /// <summary>
        ///  zda má zobrazovat i nadřazenou úroveň
        ///  property pro vystavovani nadrazene urovne v pripade, ze je tato uroven aktivni
        /// </summary>
        [Bindable(true), Category("Data"), DisplayName("ShowTopLevel"), NotParseable(true)]
        public bool ShowTopLevel
        {
            get { return this._ShowTopLevel != null ? (bool)this._ShowTopLevel : false; }
            set { this._ShowTopLevel = value; }
        }

        [Bindable(true)]
        public bool TopItemLinkDisable
        {
            get { return this._TopItemLinkDisable != null ? (bool)this._TopItemLinkDisable : false; }
            set { this._TopItemLinkDisable = value; }
        }

        /// <summary>
        /// These three image overrides pass straight through to the base tree and only add the
        /// Bindable attribute.
        /// </summary>
        [Bindable(true)]
        public override string CollapsedImage
        {
            get
            {
                return base.CollapsedImage;
            }
            set
            {
                base.CollapsedImage = value;
            }
        }

        [Bindable(true)]
        public override string ExpandedImage
        {
            get
            {
                return base.ExpandedImage;
            }
            set
            {
                base.ExpandedImage = value;
            }
        }

        [Bindable(true)]
        public override string NonFolderImage
        {
            get
            {
                return base.NonFolderImage;
            }
            set
            {
                base.NonFolderImage = value;
            }
        }

        /// <summary>
        /// The names are compared as text with _OrderingType. This class itself uses only UnDefined
        /// and ByClient.
        /// </summary>
        private enum EnumOrderingType
        {
            UnDefined, ByClient, Alphabetical
        }
        #endregion Consts, enums and Props ...


        #region  Povinne funkce, tvorba tree nodes

        /// <summary>
        /// The page type must implement IInShopBasePage, looked up by full interface name, or an
        /// exception is thrown. The control's tag parameters go to ProcessTag("LevelTree"). Any
        /// result that is not a Tree leaves the control without nodes.
        /// </summary>
        private void populateTree()
        {
            if (this.Page.GetType().GetInterface("Quaretix.InShop.ShopManager.IInShopBasePage") == null)
                throw new Exception("Control must be placed on IInShopBasePage control!");

            object temp = SM.ProcessTag("LevelTree", SM.GetTagParams(this));
            if (temp is Tree)
            {
                //finaly put them in :))
                this.PopulateNodes((Tree)temp);
            }
        }

        private object GetConfigValue(string Property, System.Type Type, object DefaultValue)
        {
            object temp = SM.GetConfigValue(CONFIG_LABEL, Property);
            // A missing setting gives DefaultValue (converting null gives null for a text setting,
            // and a missing TreeOutputStyle then threw). Returns the stored value as is when it
            // already has the requested type; otherwise tries a conversion and falls back to
            // DefaultValue if that throws.
            if (temp == null)
                return DefaultValue;
            // Only an exact type match is returned directly; any other type goes through
            // Convert.ChangeType.
            if (temp.GetType() == Type)
                return temp;
            try
            {
                // For example, a stored string "3" requested as int becomes 3, while "abc" throws
                // and DefaultValue is used instead.
                temp = Convert.ChangeType(temp, Type);
            }
            catch
            {
                temp = DefaultValue;
            }
            return temp;
        }

        /// <summary>
        /// Each option is read from configuration only while it still holds its unset marker (0,
        /// null or UnDefined), so values from markup win. Because 0 is the marker for integers, an
        /// explicit 0 in markup is also replaced by the configured value. This must run before
        /// populateTree, since node building reads these options.
        /// </summary>
        private void ReadConfig()
        {
            // LevelDepth belongs to the base tree. A missing setting gives a depth of 1.
            if (this.LevelDepth == 0)
                this.LevelDepth = (int)this.GetConfigValue("DepthLevel", typeof(int), 1);
            if (this._ExpandedLevelCount == 0)
                this._ExpandedLevelCount = (int)this.GetConfigValue("ExpandedLevelCount", typeof(int), 1);
            if (this._ShowItemCount == null)
                this.ShowItemCount = (bool)this.GetConfigValue("ItemsCount", typeof(bool), false);
            if (this._ShowFilterTree == null)
                this._ShowFilterTree = (bool)this.GetConfigValue("ShowFilterTree", typeof(bool), false);
            if (this._ShowItemsCountSubLevelsInclude == null)
                this._ShowItemsCountSubLevelsInclude = (bool)this.GetConfigValue("ItemsCountSubLevelsInclude", typeof(bool), false);
            if (this._OrderingType.ToLower() == EnumOrderingType.UnDefined.ToString().ToLower())
                this._OrderingType = (string)this.GetConfigValue("OrderingType", typeof(string), EnumOrderingType.ByClient.ToString());
            if (this._RootLevelType == 0)
                this._RootLevelType = (int)this.GetConfigValue("RootLevelType", typeof(int), 1);
            if (this._ShowEmptyLevels == null)
                this.ShowEmptyLevels = (bool)this.GetConfigValue("ShowEmptyLevels", typeof(bool), false);
            // Unlike the other flags, a missing ShowNodeIcons setting defaults to true.
            if (this._ShowNodeIcons == null)
                this.ShowNodeIcons = (bool)this.GetConfigValue("ShowNodeIcons", typeof(bool), true);
            if (this._ShowTopLevel == null)
                this.ShowTopLevel = (bool)this.GetConfigValue("ShowTopLevel", typeof(bool), false);
            if (this._TopItemLinkDisable == null)
                this.TopItemLinkDisable = (bool)this.GetConfigValue("TopItemLinkDisable", typeof(bool), false);
            // The configured text has to match an enum name exactly for Enum.IsDefined, even
            // though Parse then ignores case. For example, "UnListWithChildrenCount" selects that
            // style, while "unlist" is not defined and falls through to UnList.
            if (base.TreeOutputStyle == TreeOutputStyle.UnDefined)
            {
                string temp = (string)this.GetConfigValue("TreeOutputStyle", typeof(string), TreeOutputStyle.UnList.ToString());
                if (Enum.IsDefined(typeof(TreeOutputStyle), temp))
                    base.TreeOutputStyle = (TreeOutputStyle)Enum.Parse(typeof(TreeOutputStyle), temp, true);
                else
                    base.TreeOutputStyle = TreeOutputStyle.UnList;
            }

            // The base getters return null while these base options are unset, so they follow the
            // same rule: markup first, then configuration.
            if (base.GetSelectedItemLinkDisabled() == null)
                base.SelectedItemLinkDisabled = (bool)this.GetConfigValue("SelectedItemLinkDisabled", typeof(bool), false);
            // A missing IDRootLevel setting yields 0, so the field keeps its unset value.
            if (this._IDRootLevel == 0)
                this.IDRootLevel = (int)this.GetConfigValue("IDRootLevel", typeof(int), 0);
            if (base.GetShowChildLevelsCount() == null)
                base.ShowChildLevelsCount = (bool)this.GetConfigValue("ShowChildLevelsCount", typeof(bool), false);
            //Image files: the schema's, else the site's in ~/layout/Img (with the node icons; the
            // site's paths are case-sensitive and it need not be at the server's root)
            if (CollapsedImage == string.Empty)
            {
                // An empty result means the schema has no such file, so the fallback below is
                // used.
                CollapsedImage = SM.GetSchemaExistsFilePath("images/tp.gif");
                if (CollapsedImage == string.Empty) CollapsedImage = UrlPath.MakeVirtualPathAppAbsolute("~/layout/Img/tp.gif");
            }
            if (ExpandedImage == string.Empty)
            {
                ExpandedImage = SM.GetSchemaExistsFilePath("images/tm.gif");
                if (ExpandedImage == string.Empty) ExpandedImage = UrlPath.MakeVirtualPathAppAbsolute("~/layout/Img/tm.gif");
            }
            if (NonFolderImage == string.Empty)
            {
                NonFolderImage = SM.GetSchemaExistsFilePath("images/ctv.gif");
                if (NonFolderImage == string.Empty) NonFolderImage = UrlPath.MakeVirtualPathAppAbsolute("~/layout/Img/ctv.gif");
            }
        }

        /// <summary>
        /// Hook that lets a subclass hide levels; here every level is visible. A hidden level also
        /// hides its whole subtree, because recursion only descends into visible nodes.
        /// </summary>
        protected virtual bool getIsNodeVisible(Level level)
        {
            return true;
        }

        /// <summary>
        /// There are two layouts. With ShowTopLevel, the Tree root becomes one top node and
        /// everything else goes under it. Otherwise each first-level item of the Tree becomes a top
        /// node. For both kinds of top node, a friendly URL is tried first; an action URL replaces
        /// it when none was built or when Action was changed.
        /// </summary>
        private void PopulateNodes(Tree tree)
        {
            // The current level ID drives selection and expansion in both branches and in the
            // recursion below.
            int selectedLevelId = SM.ActualLevelID;
            TreeNode tn;
            string treenodename;
            string url = String.Empty;
            Hashtable urlArguments;
            if (this.ShowTopLevel)
            {
                treenodename = this.GetTreeNodeName(tree);
                // A failed friendly-URL build sets url to null, so the check below falls back to
                // the action URL.
                if (this._FriendlyURLManager != null)
                {
                    urlArguments = new Hashtable();
                    urlArguments.Add("level", tree.Dataobject.PrimaryKey);

                    if (!this._FriendlyURLManager.CreateFriendlyURLForObject(
                        tree.Dataobject as ISObjectBase,
                        true,
                        urlArguments,
                        SM.Infrastructure.BusinessCore.ActiveLanguage.PrimaryKey,
                        SM.Infrastructure,
                        true,
                        out url
                        ))
                        url = null;
                    else
                    {
                        // ParamsToUrl
                        if (!String.IsNullOrEmpty(this._ParamsToUrl))
                        {
                            // ParamsToUrl is joined with "&amp;" when the friendly URL already has
                            // a query, else with "?". Example: "/shoes?x=1" plus "a=2" gives
                            // "/shoes?x=1&amp;a=2".
                            if (url.Contains("?"))
                                url += "&amp;";
                            else
                                url += "?";
                            url += this._ParamsToUrl;
                        }
                    }
                }

                // A changed Action overrides even a friendly URL that was built successfully. For
                // example, Action "Foo" with key 12 gives
                // "~/scripts/shop.aspx?action=Foo&amp;level=12", made application-absolute,
                // followed by "&amp;" and ParamsToUrl.
                if (String.IsNullOrEmpty(url) || this._ActionChanged)
                {
                    url = UrlPath.MakeVirtualPathAppAbsolute(String.Format("~/scripts/shop.aspx?action=" + this._Action + "&amp;level={0}", tree.Dataobject.PrimaryKey.ToString()));
                    if (!String.IsNullOrEmpty(this._ParamsToUrl))
                    {
                        url = url + "&amp;" + this._ParamsToUrl;
                    }
                }

                tn = base.AddNode(treenodename, url);
                // Only the top node uses TopItemLinkDisable.
                tn.LinkDisabled = this.TopItemLinkDisable;
                tn.IDLevel = tree.Dataobject.PrimaryKey;
                if (base.TreeOutputStyle == TreeOutputStyle.UnListWithChildrenCount)
                    tn.ChildLevelsCount = (tree.Dataobject as Level).ChildLevels.Count;

                this.PopulateNodes(tree, tn, selectedLevelId, 1);

                // A count of 0 expands the whole tree. Any other count is passed to Expand on the
                // top node in full, whereas first-level nodes below receive one less.
                if (this.ExpandedLevelCount == 0)
                    base.ExpandAll();
                else
                    tn.Expand(this.ExpandedLevelCount);
            }
            else
            {
                for (int i = 0; i < tree.Count; i++)
                {
                    TreeItem treeItem = tree.GetSubItem(i);
                    treenodename = this.GetTreeNodeName(treeItem);
                    url = String.Empty;
                    Level level = treeItem.Dataobject as Level;
                    bool isNodeVisible = this.getIsNodeVisible(level);
                    if (isNodeVisible)
                    {
                        if (this._FriendlyURLManager != null)
                        {
                            urlArguments = new Hashtable();
                            urlArguments.Add("level", treeItem.Dataobject.PrimaryKey);

                            if (!this._FriendlyURLManager.CreateFriendlyURLForObject(
                                treeItem.Dataobject as ISObjectBase,
                                true,
                                urlArguments,
                                SM.Infrastructure.BusinessCore.ActiveLanguage.PrimaryKey,
                                SM.Infrastructure,
                                true,
                                out url
                                ))
                                url = null;
                            else
                            {
                                // ParamsToUrl
                                if (!String.IsNullOrEmpty(this._ParamsToUrl))
                                {
                                    if (url.Contains("?"))
                                        url += "&amp;";
                                    else
                                        url += "?";
                                    url += this._ParamsToUrl;
                                }
                            }
                        }

                        if (String.IsNullOrEmpty(url) || this._ActionChanged)
                        {
                            url = UrlPath.MakeVirtualPathAppAbsolute(String.Format("~/scripts/shop.aspx?action=" + this._Action + "&amp;level={0}", treeItem.Dataobject.PrimaryKey.ToString()));
                            if (!String.IsNullOrEmpty(this._ParamsToUrl))
                            {
                                url = url + "&amp;" + this._ParamsToUrl;
                            }
                        }

                        tn = base.AddNode(treenodename, url);
                        tn.IDLevel = treeItem.Dataobject.PrimaryKey;
                        // The parent of a first-level item is the Tree itself, so IDParentLevel
                        // holds the root level's key.
                        tn.IDParentLevel = treeItem.ParentItem.Dataobject.PrimaryKey;
                        if (base.TreeOutputStyle == TreeOutputStyle.UnListWithChildrenCount)
                            tn.ChildLevelsCount = (treeItem.Dataobject as Level).ChildLevels.Count;

                        this.PopulateNodes(treeItem, tn, selectedLevelId, 1);

                        if (this.ExpandedLevelCount == 0)
                            base.ExpandAll();
                        else
                            tn.Expand(this.ExpandedLevelCount - 1);

                        // This runs after Expand, so opening the current level's path is applied
                        // on top of the count-based expansion. Here only the first-level item
                        // itself is checked; deeper items are checked in the recursive
                        // PopulateNodes.
                        SetNodeExpansion(treeItem, selectedLevelId, tn);
                    }
                }
            }
            // This runs in both branches once all nodes exist. With ShowNodeIcons, the plus and
            // minus images replace the collapse and expand images that ReadConfig chose.
            base.WindowsLafImageBase = UrlPath.MakeVirtualPathAppAbsolute("~/layout/Img/");
            if (ShowNodeIcons) // nastaveni obrazku podle configu
            {
                this.CollapsedImage = UrlPath.MakeVirtualPathAppAbsolute("~/layout/Img/plus.gif");
                this.ExpandedImage = UrlPath.MakeVirtualPathAppAbsolute("~/layout/Img/minus.gif");
            }
            // The mask "{0}" makes every node use its own URL unchanged.
            base.NavigateUrlMask = "{0}";
        }

        /// <summary>
        /// Set tree node initial expansion based on its level
        /// </summary>
        private static void SetNodeExpansion(TreeItem TreeItem, int selectedID, TreeNode node)
        {

            // Only the node of the current level is changed: it is expanded together with its
            // ancestors, so the path to it is open. Other nodes keep their expansion.
            if (TreeItem.Dataobject.PrimaryKey == selectedID)
            {
                node.IsExpanded = true;
                node.ExpandParent();
            }
        }

        /// <summary>
        /// Možnost doplnit dědící třídě pro oosatní formáty názvu TreeNode
        /// </summary>
        protected virtual string GetTreeNodeName(TreeItem treeItem)
        {
            // Builds a name of the form "Name(direct/all)". For example, "Shoes" with a direct
            // count of 5 and a count including sublevels of 12 gives "Shoes(5/12)"; a direct count
            // of 0 with 12 gives "Shoes(12)". The direct count is skipped for the Tree root
            // itself, while the sublevel count is not. Each count must be a boxed int greater than
            // zero.
            string name = (treeItem.Dataobject as Level).Name;

            string additionalInformation = string.Empty;
            string itemCount = string.Empty;

            if (!(treeItem is Tree))
            {
                // Counts are dropped while filters are applied and ShowFilterTree is on.
                if (this.ShowItemCount && (!SM.AppliedFilters.HasConstraints || !this.ShowFilterTree))
                {
                    object value = treeItem.Dataobject.GetConstraintValue("ProductCountInLevels");
                    if (value != null && value is int)
                    {
                        int convertedValue = Convert.ToInt32(value);
                        if (convertedValue > 0)
                            itemCount += "(" + value.ToString();
                    }
                }
            }

            if (this._ShowItemsCountSubLevelsInclude != null &&
                (bool)this._ShowItemsCountSubLevelsInclude &&
                (!SM.AppliedFilters.HasConstraints || !this.ShowFilterTree))
            {
                object value = treeItem.Dataobject.GetConstraintValue("ProductsAllICountInLevel");
                if (value != null && value is int)
                {
                    int convertedValue = Convert.ToInt32(value);
                    if (convertedValue > 0)
                    {
                        itemCount = itemCount != string.Empty ? itemCount + "/" : itemCount + "(";
                        itemCount += convertedValue;
                    }
                }
            }

            if (itemCount != string.Empty)
            {
                name += itemCount + ")";
            }
            return name;
        }

        /// <summary>
        /// If this item is the current level, it marks treenode as selected. On product list and
        /// product detail pages, it also disables the link when SelectedItemLinkDisabled is set.
        /// Each visible child is then added and descended into depth-first.
        /// </summary>
        private void PopulateNodes(TreeItem treeItem, TreeNode treenode, int SelectedID, int Depth)
        {
            System.Collections.ArrayList _pageIdentifiers;
            TreeNode tn;
            TreeItem ti;

            string treenodename;
            string url;
            string friendlyUrl;

            if (SelectedID == treeItem.Dataobject.PrimaryKey)
            {
                _pageIdentifiers = new ArrayList(new string[] {"productlist_pricelist",
															   "productlist_catalogue", 
															   "productdetailpageable",
															   "productdetailsimple"});
                if (_pageIdentifiers.Contains(this.SM.ActualPageIdentifier) && this.SelectedItemLinkDisabled)
                    treenode.LinkDisabled = true;
                treenode.IsSelected = true;
                base.SelectedNode = treenode;

            }
            for (int i = 0; i < treeItem.Count; i++)
            {
                ti = treeItem.GetSubItem(i);
                Level level = (ti.Dataobject as Level);
                bool isNodeVisible = this.getIsNodeVisible(level);
                if (isNodeVisible)
                {
                    treenodename = this.GetTreeNodeName(ti);

                    // The action URL is built first and replaced only when Action is unchanged and
                    // a friendly URL is created. That friendly URL is built with false, empty
                    // arguments and ActualLanguageID.
                    url = UrlPath.MakeVirtualPathAppAbsolute(String.Format("~/scripts/shop.aspx?action=" + this._Action + "&amp;level={0}", ti.Dataobject.PrimaryKey.ToString()));

                    if (!this._ActionChanged && this._FriendlyURLManager != null && this._FriendlyURLManager.CreateFriendlyURLForObject(
                        ti.Dataobject as ISObjectBase,
                        false,
                        new Hashtable(),
                        this.SM.Infrastructure.BaseShopManager.ActualLanguageID,
                        this.SM.Infrastructure,
                        true,
                        out friendlyUrl
                        ))
                    {
                        url = friendlyUrl;
                    }

                    // ParamsToUrl
                    if (!String.IsNullOrEmpty(this._ParamsToUrl))
                    {
                        // ParamsToUrl is always appended here. For example,
                        // "/scripts/shop.aspx?action=DoChangeLevel&amp;level=7" already contains
                        // "?", so "&amp;a=1" is added.
                        if (url.Contains("?"))
                            url += "&amp;";
                        else
                            url += "?";
                        url += this._ParamsToUrl;
                    }

                    tn = treenode.AddNode(treenodename, url);
                    tn.IDLevel = ti.Dataobject.PrimaryKey;
                    tn.IDParentLevel = ti.ParentItem.Dataobject.PrimaryKey;
                    if (base.TreeOutputStyle == TreeOutputStyle.UnListWithChildrenCount)
                        tn.ChildLevelsCount = ti.Count;

                    // This tests the parent item, so every direct child of the selected level gets
                    // the class "SelectedTreeItem".
                    if (SelectedID == treeItem.Dataobject.PrimaryKey)
                    {
                        tn.Class = "SelectedTreeItem";
                    }

                    // Expansion is set once the node has been attached to its parent, so
                    // ExpandParent reaches ancestors that already exist. It is set before this
                    // node's own children are added.
                    SetNodeExpansion(ti, SelectedID, tn);
                    this.PopulateNodes(ti, tn, SelectedID, Depth + 1);
                }
            }
        }

        #endregion Povinne funkce, tvorba tree nodes



        #region  Rendering a jina vykresleni...

        /// <summary>
        /// The order matters. The friendly-URL manager must be set before populateTree builds URLs,
        /// and ReadConfig must settle the options before nodes are created.
        /// </summary>
        protected override void CreateChildControls()
        {
            _FriendlyURLManager = FriendlyURLManagerAccessor.Current;
            this.ReadConfig();   // definitivni nastaveni...
            this.populateTree();
            base.NavigateUrlMask = "{0}";
            base.CreateChildControls();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Builds the tree here if nothing built it earlier.
            this.EnsureChildControls();
            base.Render(writer);
            // After output, the cached ShopManager and URL manager are released. A later SM access
            // fetches the ShopManager again.
            _SM = null;
            this._FriendlyURLManager = null;
        }
        #endregion Rendering a jina vykresleni...

    }
}
