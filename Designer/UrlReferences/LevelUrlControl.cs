/*
 * Configures URL references for catalogue levels on top of the shared UrlReferenceControl base. In
 * standard page mode it adds a language-independent catalog reference to the edited object, then
 * sets the page mode, page range and file list from that reference. The own-page and welcome-page
 * actions call ShowTagControlForm in another module, found by GUID, for the "Catalogue" section.
 */
using System;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.UrlReferences
{
    public class LevelUrlControl : UrlReferenceControl
    {
        public LevelUrlControl(DesignerInfrastructure infrastructure, ISObjectBase isObjectBase)
            : base(infrastructure, isObjectBase)
        {
        }

        protected override void SetStandardPageMode()
        {
            // A new reference is added on every call. It gets the fixed "CATALOGUE" address, which
            // then drives the page mode and the file-list load.
            URLReference url = ISObjectBase.ISObject.AddNewUrlReference();
            url.LangInDependent = true;
            url.ReferenceType = (short)ReferenceType.CATALOG;
            url.URLAddress = "CATALOGUE";

            SetPageMode(url.URLAddress);
            SetPageRange(true);
            GetData(url.FileList, CreateIndentityRoot(url), false);
        }

        protected override void UpdateVisibleComponents()
        {
            // For levels, the own-page settings button is shown and the page position controls are
            // hidden.
            btnOwnPageSettingVisible = true;
            PagePositionVisible = false;
        }

        protected override void OnOwnPageSettingClick()
        {
            infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(
            new Guid("{44F601FF-0086-4025-BF10-96305F1D8D6F}"), "ShowTagControlForm",
            new object[]
                {
                    "Catalogue", 
                    "LevelStartPage",     
                    infrastructure.LanguageManager.GetString(2611)
                });
        }

        protected override void ShowSettingWelcomePage()
        {
            // This call differs from the own-page call by adding two page keys with two localized
            // labels, which pair up by array index.
            infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(
                new Guid("{44F601FF-0086-4025-BF10-96305F1D8D6F}"), "ShowTagControlForm",
                new object[]
                {
                    "Catalogue", 
                    "LevelStandardStartPage", 
                    infrastructure.LanguageManager.GetString(2611),
                    new []{"LevelStandardStartPage","LevelStartPage"},
                    new []
                    { 
                        infrastructure.LanguageManager.GetString(2619), 
                        infrastructure.LanguageManager.GetString(2620)
                    }
                });
        }  
    }
}
