using System.Web.UI;
using squishyWARE.WebComponents.squishyTREE;
using System.ComponentModel;

namespace Quaretix.InShop.Modules
{
    /// <summary>
    /// Summary description for LevelTree.
    /// </summary>
    [ToolboxData("<{0}:LevelTree runat=server></{0}:LevelTree>")]
    public class LevelTree : InshopBaseTree, INamingContainer
    {
        /// <summary>
        /// ID Level
        /// </summary>
        private int _IDRootLevel;
        /// <summary>
        /// Hloubka Levelu
        /// </summary>
        private int _DepthLevel;
        /// <summary>
        /// Vlastnost pro zjisťování, zda zobrazovat počty výrobků v LevelTree
        /// </summary>
        private bool _ItemsCount;
        /// <summary>
        /// The counts that include subcategories are off unless enabled.
        /// </summary>
        private bool _ItemsCountSubLevelsInclude = false;

        public override string TreeName
        {
            // Must match the tag name the shop processes for category trees.
            get { return "LevelTree"; }
        }

        #region Properties
        /// <summary>
        /// Property framework
        /// </summary>
        [NotParseable(true), System.ComponentModel.DisplayName("IDRootLevel"), System.ComponentModel.Bindable(true), System.ComponentModel.Category("Data")]
        public int IDRootLevel
        {
            get { return this._IDRootLevel; }
            set { this._IDRootLevel = value; }
        }
        /// <summary>
        /// Property framework
        /// </summary>
        [NotParseable(true),
        System.ComponentModel.Category("Data"),
        System.ComponentModel.Bindable(true), System.ComponentModel.DisplayName("DepthLevel")]
        public int DepthLevel
        {
            get { return this._DepthLevel; }
            set { this._DepthLevel = value; }
        }
        /// <summary>
        /// Property framework
        /// </summary>
        [System.ComponentModel.Bindable(true),
        NotParseable(true), System.ComponentModel.Category("Data"),
        System.ComponentModel.DisplayName("ItemsCount")]
        public bool ItemsCount
        {
            get { return this._ItemsCount; }
            set { this._ItemsCount = value; }
        }
        /// <summary>
        /// Property framework
        /// </summary>
        [NotParseable(true), System.ComponentModel.Bindable(true),
        System.ComponentModel.DisplayName("ItemsCountSubLevelsInclude"), System.ComponentModel.Category("Data")]
        public bool ItemsCountSubLevelsInclude
        {
            get { return this._ItemsCountSubLevelsInclude; }
            set { this._ItemsCountSubLevelsInclude = value; }
        }
        #endregion Properties

        /// <summary>
        /// The level's name in the visitor's language: kept in its LevelLangAttrs (Level.Name),
        /// not in a column of the level.
        /// </summary>
        protected override string GetTreeNodeName(TreeItem treeItem)
        {
            return ((Quaretix.InShop.BusinessLayer.Level)treeItem.Dataobject).Name;
        }

        /// <summary>
        /// Ensuring child controls on every access means the controls are built before any caller
        /// reads the collection.
        /// </summary>
        public override ControlCollection Controls
        {
            get
            {
                this.EnsureChildControls();
                return base.Controls;
            }
        }

        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);
        }
    }
}
