/*
 * Handles the per-language Heureka certificate settings. Load fills the properties from
 * per-language tag values and a per-language text, UpdateInfrastructure writes the same keys back
 * for one language, and ResetLangVersion clears them. The confirm text is not held in a field:
 * ConfirmText and IsDefaultConfirmText read and write the infrastructure's text group directly,
 * using the stored Infrastructure and IDLanguage. Load, CopyTo or AssignFromCertificat must
 * therefore run before those properties are used, and AssignFromCertificat sets only
 * Infrastructure. DefaultHeurekaCertificat overrides the members for the shop-wide settings.
 */
namespace Quaretix.InShop.Designer.Modules.Heureka
{
    using Quaretix.InShop.BusinessLayer;
    using Quaretix.InShop.LayoutModule;

    public class HeurekaCertificat
    {
        /// <summary>
        /// The language whose values ConfirmText and IsDefaultConfirmText address; it stays 0
        /// unless Load or CopyTo sets it.
        /// </summary>
        protected int IDLanguage = 0;

        protected HeurekaInfrastructure Infrastructure;

        protected bool canUpdateConfirmText = true;

        public string HeurekaID { get; set; }

        public bool Enabled { get; set; }
 
        public bool AskCustomer { get; set; }

        public bool OrderInfoEnabled { get; set; }


        /// <summary>
        /// Clears the language's HeurekaID text and five tag values; the confirm text is left as it
        /// is.
        /// </summary>
        public static void ResetLangVersion(Language lang, HeurekaInfrastructure infrastructure)
        {	        
            infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_ID).ResetTextValue(lang);
            infrastructure.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_WIDGETCODE, lang.IDLanguage);
            infrastructure.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_CERTIFICATENABLED, lang.IDLanguage);
            infrastructure.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_ASKCUSTOMER, lang.IDLanguage);
            infrastructure.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_ORDERINFO, lang.IDLanguage);
            infrastructure.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_WIDGETENABLED, lang.IDLanguage);
        }

        private string getConfirmText()
        {
            return Infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_CONFIRMTEXT).GetTextValue(this.IDLanguage);
        }

        private void setConfirmText(string value)
        {
            Infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_CONFIRMTEXT).SetTextValue(value, this.IDLanguage, true);
        }

        /// <summary>
        /// The flags are inverted: a language shows the default text when its UserLanguageText has
        /// UseUserText false, so setting IsDefaultConfirmText to true sets UseUserText to false.
        /// </summary>
        private bool getIsDefaultConfirmText()
        {
            UserLanguageText usertext = Infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_CONFIRMTEXT).GetUserLanguageText(this.IDLanguage);
            return !usertext.UseUserText;
        }

        private void setIsDefaultConfirmText(bool value)
        {
            UserLanguageText usertext = Infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_CONFIRMTEXT).GetUserLanguageText(this.IDLanguage);
            usertext.UseUserText = !value;
        }

        public virtual string ConfirmText
        {
            get
            {
                return this.getConfirmText();
            }
            set
            {
                this.setConfirmText(value);
            }
        }

        public virtual bool IsDefaultConfirmText
        {
            get
            {
                return this.getIsDefaultConfirmText();
            }
            set
            {
                this.setIsDefaultConfirmText(value);
            }
        }

        public bool WidgetEnabled { get; set; }

        public string WidgetCode { get; set; }
        /// <summary>
        /// Copies the infrastructure and the six plain settings but not IDLanguage, and forLanguage
        /// is not used here; the override in DefaultHeurekaCertificat adds the confirm text.
        /// </summary>
        public virtual void AssignFromCertificat(HeurekaCertificat defaultCertificate, Language forLanguage)
        {
                Infrastructure = defaultCertificate.Infrastructure;
                HeurekaID = defaultCertificate.HeurekaID;
                Enabled = defaultCertificate.Enabled;                
                AskCustomer = defaultCertificate.AskCustomer;
                OrderInfoEnabled = defaultCertificate.OrderInfoEnabled;
                WidgetCode = defaultCertificate.WidgetCode;
                WidgetEnabled = defaultCertificate.WidgetEnabled;                            
        }

        /// <summary>
        /// Unlike AssignFromCertificat, this also sets the target's language id from forLanguage,
        /// so forLanguage must not be null. Afterwards the target's ConfirmText addresses that
        /// language.
        /// </summary>
        public virtual void CopyTo(HeurekaCertificat target, Language forLanguage)
        {
            target.Infrastructure = this.Infrastructure;
            target.IDLanguage = forLanguage.IDLanguage;
            target.HeurekaID = HeurekaID;
            target.Enabled = Enabled;            
            target.AskCustomer = AskCustomer;
            target.OrderInfoEnabled = OrderInfoEnabled;
            target.WidgetCode = WidgetCode;
            target.WidgetEnabled = WidgetEnabled;
        }

        /// <summary>
        /// The casts unbox the stored tag values, so a tag holding another type, or a null flag,
        /// throws.
        /// </summary>
        public virtual void Load(HeurekaInfrastructure infrastructure, int IDLanguage)
        {
            this.IDLanguage = IDLanguage;
            this.Infrastructure = infrastructure;
            HeurekaID = infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_ID).GetTextValue(IDLanguage);
            Enabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_CERTIFICATENABLED, IDLanguage);
            AskCustomer = (bool)infrastructure.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_ASKCUSTOMER, IDLanguage);
            OrderInfoEnabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_ORDERINFO, IDLanguage);
            WidgetEnabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_WIDGETENABLED, IDLanguage);
            WidgetCode = (string)infrastructure.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_WIDGETCODE, IDLanguage);
        }

        /// <summary>
        /// Writes the keys that Load reads, for lang's id; lang must not be null. HeurekaID goes to
        /// the text group and the other five values to per-language tag values.
        /// </summary>
        public virtual void UpdateInfrastructure(HeurekaInfrastructure infrastructure, Language lang)
        {
            infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_ID).SetTextValue(HeurekaID,lang);
            infrastructure.DefaultHeurekaSetting.SetTagLangValue(HeurekaInfrastructure.HEUREKA_WIDGETCODE, lang.IDLanguage, WidgetCode);
            infrastructure.DefaultHeurekaSetting.SetTagLangValue(HeurekaInfrastructure.HEUREKA_CERTIFICATENABLED, lang.IDLanguage, Enabled);
            infrastructure.DefaultHeurekaSetting.SetTagLangValue(HeurekaInfrastructure.HEUREKA_ASKCUSTOMER, lang.IDLanguage, AskCustomer);
            infrastructure.DefaultHeurekaSetting.SetTagLangValue(HeurekaInfrastructure.HEUREKA_ORDERINFO, lang.IDLanguage, OrderInfoEnabled);
            infrastructure.DefaultHeurekaSetting.SetTagLangValue(HeurekaInfrastructure.HEUREKA_WIDGETENABLED, lang.IDLanguage, WidgetEnabled);
        }
    }
}
