/*
 * Language-picker server tag with three display options. ShowMode and ItemMode fall back to the
 * "LanguageSelection" configuration when the markup leaves them unset. SelectedLangClass defaults
 * to "selectedlanguage" and is never read from configuration. ReadConfig names the config section
 * first, then lets the base read its settings, and then fills only the two options that are still
 * unset.
 */
using System;
using System.Web.UI;
using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules
{
    [ToolboxData("<{0}:LanguageSelect runat=server />")]
    public class LanguageSelect : InShopBaseTagProvider
    {
        private string _ShowMode;
        /// <summary>
        /// Property framework
        /// </summary>
        [ParsingType(ParseType.String), System.ComponentModel.Category("Appearance"), System.ComponentModel.Bindable(true)]
        public string ShowMode
        {
            get { return _ShowMode; }
            set { _ShowMode = value; }
        }

        private string _ItemMode;
        /// <summary>
        /// Property framework
        /// </summary>
        [ParsingType(ParseType.String), System.ComponentModel.Category("Appearance"), System.ComponentModel.Bindable(true)]
        public string ItemMode
        {
            get { return _ItemMode; }
            set { _ItemMode = value; }
        }

        private string _SelectedLangClass = "selectedlanguage";
        /// <summary>
        /// Gets/sets class name for active language item
        /// </summary>
        [ParsingType(ParseType.String), System.ComponentModel.Category("Appearance"), System.ComponentModel.Bindable(true)]
        public string SelectedLangClass
        {
            get { return _SelectedLangClass; }
            set { _SelectedLangClass = value; }
        }

        protected override void ReadConfig()
        {
            // The section name is assigned before the base read and before the two lookups below,
            // so all of them run with "LanguageSelection" already set.
            this.Config = "LanguageSelection";
            base.ReadConfig();
            // An empty string counts as unset just like null, so an empty markup value also takes
            // the configured value. When the setting is missing, the default is "linkhorizontal"
            // for ShowMode and "code" for ItemMode.
            if (String.IsNullOrEmpty(_ShowMode)) _ShowMode = (string)this.GetConfigValue("ShowMode", typeof(string), "linkhorizontal");
            if (String.IsNullOrEmpty(_ItemMode)) _ItemMode = (string)this.GetConfigValue("ItemMode", typeof(string), "code");

        }
    }
}
