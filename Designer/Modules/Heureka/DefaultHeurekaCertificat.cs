/*
 * Holds the shop-wide Heureka certificate settings, read from and written to the non-language tag
 * values, with the customer confirm text kept as one UserText that holds every language version.
 * It replaces the base class's single-language ConfirmText with AllConfirmText, so the inherited
 * text properties throw here. HeurekaProfile creates it for the profile that has no language. Its
 * CopyTo pushes the settings and one language's confirm text into a per-language certificate, and
 * AssignFromCertificat pulls them back.
 */
namespace Quaretix.InShop.Designer.Modules.Heureka
{
    using System;

    using Quaretix.InShop.BusinessLayer;
    using Quaretix.InShop.LayoutModule;

    public class DefaultHeurekaCertificat : HeurekaCertificat
    {
        /// <summary>
        /// Pins the language id to 0, the same id HeurekaProfile passes to Load for the default
        /// profile.
        /// </summary>
        public DefaultHeurekaCertificat()
        {
            canUpdateConfirmText = false;
            IDLanguage = 0;
        }

        /// <summary>
        /// Both get and set throw, so code that handles a HeurekaCertificat without knowing its
        /// type must not touch ConfirmText on the default instance; CopyTo below checks the target
        /// type for this reason.
        /// </summary>
        public override string ConfirmText
        {
            get
            {
                throw new NotImplementedException("Use AllConfirmText for selected language instead");  
            }
            set
            {
                throw new NotImplementedException("Use AllConfirmText for selected language instead");
            }
        }

        /// <summary>
        /// Throws like ConfirmText; whether a language uses its own confirm text is tracked per
        /// language, only in the base class.
        /// </summary>
        public override bool IsDefaultConfirmText
        {
            get
            {
                throw new NotImplementedException("Use AllConfirmText for selected language instead");
            }
            set
            {
                throw new NotImplementedException("Use AllConfirmText for selected language instead");                
            }
        }

        public UserText AllConfirmText { get; set; }

        public override void AssignFromCertificat(HeurekaCertificat defaultCertificate, Language forLanguage)
        {
            base.AssignFromCertificat(defaultCertificate, forLanguage);
            // Copies all language versions of the confirm text, then also sets the text of the
            // given language in AllConfirmText (this class's own ConfirmText throws).
            if (defaultCertificate is DefaultHeurekaCertificat)
                ((defaultCertificate as DefaultHeurekaCertificat).AllConfirmText).CopyTo(this.AllConfirmText);

            if (forLanguage != null && defaultCertificate is DefaultHeurekaCertificat)                
                AllConfirmText.SetTextValue((defaultCertificate as DefaultHeurekaCertificat).AllConfirmText.GetTextValue(forLanguage.IDLanguage), forLanguage);                
        }

        public override void CopyTo(HeurekaCertificat target, Language forLanguage)
        {
            base.CopyTo(target, forLanguage);
            // A default certificate receives all language versions of the confirm text.
            if (target is DefaultHeurekaCertificat)
                this.AllConfirmText.CopyTo((target as DefaultHeurekaCertificat).AllConfirmText);

            // A per-language target takes only the text of forLanguage, through its ConfirmText
            // setter. base.CopyTo has already set the target's Infrastructure and IDLanguage,
            // which that setter needs, so the base call must stay first.
            if (forLanguage != null && !(target is DefaultHeurekaCertificat))
                target.ConfirmText = AllConfirmText.GetTextValue(forLanguage.IDLanguage);
        }

        /// <summary>
        /// Reads the global tag values with GetTagValue instead of the per-language ones, and
        /// leaves IDLanguage at 0 as the constructor set it. Each cast throws if its tag holds a
        /// value of another type.
        /// </summary>
        public override void Load(HeurekaInfrastructure infrastructure, int IDLanguage)
        {
            this.Infrastructure = infrastructure;
            HeurekaID = (string)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_ID);
            Enabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_CERTIFICATENABLED);
            OrderInfoEnabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_ORDERINFO);
            AskCustomer = (bool)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_ASKCUSTOMER);
            WidgetCode = (string)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_WIDGETCODE);
            WidgetEnabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_WIDGETENABLED);
            AllConfirmText = infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_CONFIRMTEXT);
        }



        /// <summary>
        /// Writes only the six global tag values and does not call the base method; AllConfirmText
        /// is not written here.
        /// </summary>
        public override void UpdateInfrastructure(HeurekaInfrastructure infrastructure, Language lang)
        {
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_ID, HeurekaID);
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_CERTIFICATENABLED, Enabled);
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_ORDERINFO, OrderInfoEnabled);
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_ASKCUSTOMER, AskCustomer);
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_WIDGETCODE, WidgetCode);
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_WIDGETENABLED, WidgetEnabled);            
        }
    }
}
