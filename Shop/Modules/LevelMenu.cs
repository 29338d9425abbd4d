/*
 * A menu of product categories (levels) that turns each tree item into a menu entry with the
 * level's name and a link built with the "DoChangeLevel" action and its LevelID. The root level,
 * depth and the two count flags start as unset markers (int.MinValue, InShopBoolean.Undefined), so
 * an explicit value can be told apart from none. GetAdvancedTagInfo describes the tag and its four
 * parameters with sample values.
 */
using System.Collections;

using squishyWARE.WebComponents.squishyTREE;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules
{
    [System.Web.UI.ToolboxData("<{0}:LevelMenu runat=server></{0}:LevelMenu>")]
    public class LevelMenu : InshopBaseMenu, IInShopAdvancedTag
    {
        /// <summary>
        /// ID Level
        /// </summary>
        private int _IDRootLevel = int.MinValue;
        /// <summary>
        /// Hloubka Levelu
        /// </summary>
        private int _DepthLevel = int.MinValue;

        /// <summary>
        /// Vlastnost pro zjisťování, zda zobrazovat počty výrobků v LevelTree
        /// </summary>
        private InShopBoolean _ItemsCount = InShopBoolean.Undefined;

        /// <summary>
        /// Starts as Undefined like ItemsCount, so leaving it unset differs from setting it to
        /// false.
        /// </summary>
        private InShopBoolean _ItemsCountSubLevelsInclude = InShopBoolean.Undefined;

        public override string MenuName
        {
            // The menu reports the name "LevelTree", not the "LevelMenu" name used in
            // GetAdvancedTagInfo.
            get { return "LevelTree"; }
        }

        #region Properties
        /// <summary>
        /// Property framework
        /// </summary>
        [System.ComponentModel.DisplayName("IDRootLevel"),
        System.ComponentModel.Bindable(true),
        System.ComponentModel.Category("Data"), NotParseable(true)]
        public int IDRootLevel
        {
            // int.MinValue marks an unset root level, so 0 remains a value that can be given on
            // purpose.
            get { return this._IDRootLevel; }
            set { this._IDRootLevel = value; }
        }
        /// <summary>
        /// Property framework
        /// </summary>
        [System.ComponentModel.Bindable(true),
        System.ComponentModel.Category("Data"), NotParseable(true),
        System.ComponentModel.DisplayName("DepthLevel")]
        public int DepthLevel
        {
            // int.MinValue likewise marks an unset depth, distinct from 0.
            get { return this._DepthLevel; }
            set { this._DepthLevel = value; }
        }
        /// <summary>
        /// Property framework
        /// </summary>
        [System.ComponentModel.DisplayName("ItemsCount"), NotParseable(true),
        System.ComponentModel.Category("Data"),
        System.ComponentModel.Bindable(true)]
        public InShopBoolean ItemsCount
        {
            get { return this._ItemsCount; }
            set { this._ItemsCount = value; }
        }

        /// <summary>
        /// Property framework
        /// </summary>
        [System.ComponentModel.DisplayName("ItemsCountSubLevelsInclude"),
        System.ComponentModel.Bindable(true),
        System.ComponentModel.Category("Data"), NotParseable(true)]
        public InShopBoolean ItemsCountSubLevelsInclude
        {
            get { return this._ItemsCountSubLevelsInclude; }
            set
            {
                this._ItemsCountSubLevelsInclude = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// The level's name in the visitor's language: kept in its LevelLangAttrs (Level.Name),
        /// not in a column of the level.
        /// </summary>
        protected override string GetTreeNodeName(TreeItem treeItem)
        {
            // The cast throws InvalidCastException if the item's Dataobject is not a Level, and no
            // product counts are appended to the name.
            return ((Level)treeItem.Dataobject).Name;
        }

        /// <summary>
        /// Menu links always use the "DoChangeLevel" action with LevelID, not friendly URLs.
        /// </summary>
        public override string SetUrl(TreeItem item)
        {
            Hashtable parameter = new Hashtable();
            // Example: a level whose primary key is 42 gives the builder the action
            // "DoChangeLevel" with LevelID=42. UrlBuilder decides the final URL text.
            parameter.Add("LevelID", item.Dataobject.PrimaryKey);

            UrlBuilder ub = new UrlBuilder("DoChangeLevel", parameter);

            return ub.Url;
        }

        public InShopAdvancedTagInfo GetAdvancedTagInfo()
        {
            // Describes the tag and its parameters with sample values for the tag editor.
            InShopAdvancedTagInfo ti = new InShopAdvancedTagInfo("LevelMenu", "Menu zobrazující kategorie zboží", 1);

            // Each parameter gets a single sample value: true for ItemsCount, false for counts
            // with sublevels, 3 levels of depth and root level 500.
            InShopAdvancedTagParamInfo param = new InShopAdvancedTagParamInfo("ItemsCount", "Příznak pro zobrazování počtu výrobků v kategorii");
            param.ParamValues.Add(new InShopAdvancedTagParamValueInfo(true, 1));
            ti.TagParams.Add(param);

            param = new InShopAdvancedTagParamInfo("ItemsCountSubLevelsInclude", "Příznak pro zobrazování počtu vyrobku včetně subkategorií");
            param.ParamValues.Add(new InShopAdvancedTagParamValueInfo(false, 1));
            ti.TagParams.Add(param);

            param = new InShopAdvancedTagParamInfo("DepthLevel", "Počet zobrazovaných úrovní");
            param.ParamValues.Add(new InShopAdvancedTagParamValueInfo(3, 1));
            ti.TagParams.Add(param);

            param = new InShopAdvancedTagParamInfo("IDRootLevel", "Korenova uroven menu");
            param.ParamValues.Add(new InShopAdvancedTagParamValueInfo(500, 1));
            ti.TagParams.Add(param);

            return ti;
        }
    }
}
