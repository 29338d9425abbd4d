namespace Quaretix.InShop.Modules.Aukro.AukroService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CatInfoType {
        
        private int catidField;
        
        private string catnameField;
        
        private int catparentField;
        
        private int catpositionField;
        
        /// <remarks/>
        public int catid {
            get {
                return this.catidField;
            }
            set {
                this.catidField = value;
            }
        }
        
        /// <remarks/>
        public string catname {
            get {
                return this.catnameField;
            }
            set {
                this.catnameField = value;
            }
        }
        
        /// <remarks/>
        public int catparent {
            get {
                return this.catparentField;
            }
            set {
                this.catparentField = value;
            }
        }
        
        /// <remarks/>
        public int catposition {
            get {
                return this.catpositionField;
            }
            set {
                this.catpositionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ItemInfoExt {
        
        private long itidField;
        
        private int itcountryField;
        
        private string itnameField;
        
        private float itpriceField;
        
        private int itbidcountField;
        
        private long itendingtimeField;
        
        private long itselleridField;
        
        private string itsellerloginField;
        
        private int itsellerratingField;
        
        private long itstartingtimeField;
        
        private float itstartingpriceField;
        
        private int itquantityField;
        
        private int itfotocountField;
        
        private float itreservepriceField;
        
        private string itlocationField;
        
        private float itbuynowpriceField;
        
        private int itbuynowactiveField;
        
        private int ithighbidderField;
        
        private string ithighbidderloginField;
        
        private string itdescriptionField;
        
        private int itoptionsField;
        
        private int itstateField;
        
        private float itwiretransferField;
        
        private float itpostdeliveryField;
        
        private string itpostinfoField;
        
        private int itquantitytypeField;
        
        private int itisecoField;
        
        private long ithitcountField;
        
        private string itpostcodeField;
        
        private int itvatinvoiceField;
        
        private string itbankaccount1Field;
        
        private string itbankaccount2Field;
        
        private int itstartingquantityField;
        
        private int itisforguestsField;
        
        private int ithasproductField;
        
        private int itorderfulfillmenttimeField;
        
        private int itendinginfoField;
        
        private int itisallegrostandardField;
        
        /// <remarks/>
        public long itid {
            get {
                return this.itidField;
            }
            set {
                this.itidField = value;
            }
        }
        
        /// <remarks/>
        public int itcountry {
            get {
                return this.itcountryField;
            }
            set {
                this.itcountryField = value;
            }
        }
        
        /// <remarks/>
        public string itname {
            get {
                return this.itnameField;
            }
            set {
                this.itnameField = value;
            }
        }
        
        /// <remarks/>
        public float itprice {
            get {
                return this.itpriceField;
            }
            set {
                this.itpriceField = value;
            }
        }
        
        /// <remarks/>
        public int itbidcount {
            get {
                return this.itbidcountField;
            }
            set {
                this.itbidcountField = value;
            }
        }
        
        /// <remarks/>
        public long itendingtime {
            get {
                return this.itendingtimeField;
            }
            set {
                this.itendingtimeField = value;
            }
        }
        
        /// <remarks/>
        public long itsellerid {
            get {
                return this.itselleridField;
            }
            set {
                this.itselleridField = value;
            }
        }
        
        /// <remarks/>
        public string itsellerlogin {
            get {
                return this.itsellerloginField;
            }
            set {
                this.itsellerloginField = value;
            }
        }
        
        /// <remarks/>
        public int itsellerrating {
            get {
                return this.itsellerratingField;
            }
            set {
                this.itsellerratingField = value;
            }
        }
        
        /// <remarks/>
        public long itstartingtime {
            get {
                return this.itstartingtimeField;
            }
            set {
                this.itstartingtimeField = value;
            }
        }
        
        /// <remarks/>
        public float itstartingprice {
            get {
                return this.itstartingpriceField;
            }
            set {
                this.itstartingpriceField = value;
            }
        }
        
        /// <remarks/>
        public int itquantity {
            get {
                return this.itquantityField;
            }
            set {
                this.itquantityField = value;
            }
        }
        
        /// <remarks/>
        public int itfotocount {
            get {
                return this.itfotocountField;
            }
            set {
                this.itfotocountField = value;
            }
        }
        
        /// <remarks/>
        public float itreserveprice {
            get {
                return this.itreservepriceField;
            }
            set {
                this.itreservepriceField = value;
            }
        }
        
        /// <remarks/>
        public string itlocation {
            get {
                return this.itlocationField;
            }
            set {
                this.itlocationField = value;
            }
        }
        
        /// <remarks/>
        public float itbuynowprice {
            get {
                return this.itbuynowpriceField;
            }
            set {
                this.itbuynowpriceField = value;
            }
        }
        
        /// <remarks/>
        public int itbuynowactive {
            get {
                return this.itbuynowactiveField;
            }
            set {
                this.itbuynowactiveField = value;
            }
        }
        
        /// <remarks/>
        public int ithighbidder {
            get {
                return this.ithighbidderField;
            }
            set {
                this.ithighbidderField = value;
            }
        }
        
        /// <remarks/>
        public string ithighbidderlogin {
            get {
                return this.ithighbidderloginField;
            }
            set {
                this.ithighbidderloginField = value;
            }
        }
        
        /// <remarks/>
        public string itdescription {
            get {
                return this.itdescriptionField;
            }
            set {
                this.itdescriptionField = value;
            }
        }
        
        /// <remarks/>
        public int itoptions {
            get {
                return this.itoptionsField;
            }
            set {
                this.itoptionsField = value;
            }
        }
        
        /// <remarks/>
        public int itstate {
            get {
                return this.itstateField;
            }
            set {
                this.itstateField = value;
            }
        }
        
        /// <remarks/>
        public float itwiretransfer {
            get {
                return this.itwiretransferField;
            }
            set {
                this.itwiretransferField = value;
            }
        }
        
        /// <remarks/>
        public float itpostdelivery {
            get {
                return this.itpostdeliveryField;
            }
            set {
                this.itpostdeliveryField = value;
            }
        }
        
        /// <remarks/>
        public string itpostinfo {
            get {
                return this.itpostinfoField;
            }
            set {
                this.itpostinfoField = value;
            }
        }
        
        /// <remarks/>
        public int itquantitytype {
            get {
                return this.itquantitytypeField;
            }
            set {
                this.itquantitytypeField = value;
            }
        }
        
        /// <remarks/>
        public int itiseco {
            get {
                return this.itisecoField;
            }
            set {
                this.itisecoField = value;
            }
        }
        
        /// <remarks/>
        public long ithitcount {
            get {
                return this.ithitcountField;
            }
            set {
                this.ithitcountField = value;
            }
        }
        
        /// <remarks/>
        public string itpostcode {
            get {
                return this.itpostcodeField;
            }
            set {
                this.itpostcodeField = value;
            }
        }
        
        /// <remarks/>
        public int itvatinvoice {
            get {
                return this.itvatinvoiceField;
            }
            set {
                this.itvatinvoiceField = value;
            }
        }
        
        /// <remarks/>
        public string itbankaccount1 {
            get {
                return this.itbankaccount1Field;
            }
            set {
                this.itbankaccount1Field = value;
            }
        }
        
        /// <remarks/>
        public string itbankaccount2 {
            get {
                return this.itbankaccount2Field;
            }
            set {
                this.itbankaccount2Field = value;
            }
        }
        
        /// <remarks/>
        public int itstartingquantity {
            get {
                return this.itstartingquantityField;
            }
            set {
                this.itstartingquantityField = value;
            }
        }
        
        /// <remarks/>
        public int itisforguests {
            get {
                return this.itisforguestsField;
            }
            set {
                this.itisforguestsField = value;
            }
        }
        
        /// <remarks/>
        public int ithasproduct {
            get {
                return this.ithasproductField;
            }
            set {
                this.ithasproductField = value;
            }
        }
        
        /// <remarks/>
        public int itorderfulfillmenttime {
            get {
                return this.itorderfulfillmenttimeField;
            }
            set {
                this.itorderfulfillmenttimeField = value;
            }
        }
        
        /// <remarks/>
        public int itendinginfo {
            get {
                return this.itendinginfoField;
            }
            set {
                this.itendinginfoField = value;
            }
        }
        
        /// <remarks/>
        public int itisallegrostandard {
            get {
                return this.itisallegrostandardField;
            }
            set {
                this.itisallegrostandardField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Adr {
        
        private int countrtryAukroIDField;
        
        private string firstNameField;
        
        private string firmNameField;
        
        private string surnameField;
        
        private string streetField;
        
        private string zipCodeField;
        
        private string emailField;
        
        private string cityField;
        
        private string phoneField;
        
        private string cellPhoneField;
        
        /// <remarks/>
        public int countrtryAukroID {
            get {
                return this.countrtryAukroIDField;
            }
            set {
                this.countrtryAukroIDField = value;
            }
        }
        
        /// <remarks/>
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string FirmName {
            get {
                return this.firmNameField;
            }
            set {
                this.firmNameField = value;
            }
        }
        
        /// <remarks/>
        public string Surname {
            get {
                return this.surnameField;
            }
            set {
                this.surnameField = value;
            }
        }
        
        /// <remarks/>
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        /// <remarks/>
        public string ZipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        /// <remarks/>
        public string CellPhone {
            get {
                return this.cellPhoneField;
            }
            set {
                this.cellPhoneField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class InputDeal {
        
        private string extIDDealsField;
        
        private int countCommodityField;
        
        private double unitPriceField;
        
        /// <remarks/>
        public string extIDDeals {
            get {
                return this.extIDDealsField;
            }
            set {
                this.extIDDealsField = value;
            }
        }
        
        /// <remarks/>
        public int countCommodity {
            get {
                return this.countCommodityField;
            }
            set {
                this.countCommodityField = value;
            }
        }
        
        /// <remarks/>
        public double unitPrice {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CreateOrder {
        
        private InputDeal[] dealsField;
        
        private Adr adrDeliveryField;
        
        private Adr adrInvoiceField;
        
        private double sumPriceItemsWithVATField;
        
        private double sumPriceDeliveryWithVATField;
        
        private double sumPriceAndDeliverAndPaymentyWithVATField;
        
        private string deliveryNameField;
        
        private string paymentNameField;
        
        private string providerInExternalIDField;
        
        private int providerNestIDField;
        
        /// <remarks/>
        public InputDeal[] deals {
            get {
                return this.dealsField;
            }
            set {
                this.dealsField = value;
            }
        }
        
        /// <remarks/>
        public Adr AdrDelivery {
            get {
                return this.adrDeliveryField;
            }
            set {
                this.adrDeliveryField = value;
            }
        }
        
        /// <remarks/>
        public Adr AdrInvoice {
            get {
                return this.adrInvoiceField;
            }
            set {
                this.adrInvoiceField = value;
            }
        }
        
        /// <remarks/>
        public double SumPriceItemsWithVAT {
            get {
                return this.sumPriceItemsWithVATField;
            }
            set {
                this.sumPriceItemsWithVATField = value;
            }
        }
        
        /// <remarks/>
        public double SumPriceDeliveryWithVAT {
            get {
                return this.sumPriceDeliveryWithVATField;
            }
            set {
                this.sumPriceDeliveryWithVATField = value;
            }
        }
        
        /// <remarks/>
        public double SumPriceAndDeliverAndPaymentyWithVAT {
            get {
                return this.sumPriceAndDeliverAndPaymentyWithVATField;
            }
            set {
                this.sumPriceAndDeliverAndPaymentyWithVATField = value;
            }
        }
        
        /// <remarks/>
        public string DeliveryName {
            get {
                return this.deliveryNameField;
            }
            set {
                this.deliveryNameField = value;
            }
        }
        
        /// <remarks/>
        public string PaymentName {
            get {
                return this.paymentNameField;
            }
            set {
                this.paymentNameField = value;
            }
        }
        
        /// <remarks/>
        public string providerInExternalID {
            get {
                return this.providerInExternalIDField;
            }
            set {
                this.providerInExternalIDField = value;
            }
        }
        
        /// <remarks/>
        public int providerNestID {
            get {
                return this.providerNestIDField;
            }
            set {
                this.providerNestIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RequestResult {
        
        private bool resultField;
        
        private string errorField;
        
        private string errorTypeField;
        
        /// <remarks/>
        public bool Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorType {
            get {
                return this.errorTypeField;
            }
            set {
                this.errorTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MyContactList {
        
        private int contactuseridField;
        
        private string contactnickField;
        
        private string contactfirstnameField;
        
        private string contactlastnameField;
        
        private string contactcompanyField;
        
        private string contactemailField;
        
        private string contactstreetField;
        
        private string contactpostcodeField;
        
        private string contactcityField;
        
        private string contactcountryField;
        
        private string contactphoneField;
        
        private string contactphone2Field;
        
        private string contactratingField;
        
        private string contactblockedField;
        
        /// <remarks/>
        public int contactuserid {
            get {
                return this.contactuseridField;
            }
            set {
                this.contactuseridField = value;
            }
        }
        
        /// <remarks/>
        public string contactnick {
            get {
                return this.contactnickField;
            }
            set {
                this.contactnickField = value;
            }
        }
        
        /// <remarks/>
        public string contactfirstname {
            get {
                return this.contactfirstnameField;
            }
            set {
                this.contactfirstnameField = value;
            }
        }
        
        /// <remarks/>
        public string contactlastname {
            get {
                return this.contactlastnameField;
            }
            set {
                this.contactlastnameField = value;
            }
        }
        
        /// <remarks/>
        public string contactcompany {
            get {
                return this.contactcompanyField;
            }
            set {
                this.contactcompanyField = value;
            }
        }
        
        /// <remarks/>
        public string contactemail {
            get {
                return this.contactemailField;
            }
            set {
                this.contactemailField = value;
            }
        }
        
        /// <remarks/>
        public string contactstreet {
            get {
                return this.contactstreetField;
            }
            set {
                this.contactstreetField = value;
            }
        }
        
        /// <remarks/>
        public string contactpostcode {
            get {
                return this.contactpostcodeField;
            }
            set {
                this.contactpostcodeField = value;
            }
        }
        
        /// <remarks/>
        public string contactcity {
            get {
                return this.contactcityField;
            }
            set {
                this.contactcityField = value;
            }
        }
        
        /// <remarks/>
        public string contactcountry {
            get {
                return this.contactcountryField;
            }
            set {
                this.contactcountryField = value;
            }
        }
        
        /// <remarks/>
        public string contactphone {
            get {
                return this.contactphoneField;
            }
            set {
                this.contactphoneField = value;
            }
        }
        
        /// <remarks/>
        public string contactphone2 {
            get {
                return this.contactphone2Field;
            }
            set {
                this.contactphone2Field = value;
            }
        }
        
        /// <remarks/>
        public string contactrating {
            get {
                return this.contactratingField;
            }
            set {
                this.contactratingField = value;
            }
        }
        
        /// <remarks/>
        public string contactblocked {
            get {
                return this.contactblockedField;
            }
            set {
                this.contactblockedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SiteJournalDealsStruct {
        
        private long dealeventidField;
        
        private int dealeventtypeField;
        
        private long dealeventtimeField;
        
        private long dealidField;
        
        private long dealtransactionidField;
        
        private int dealselleridField;
        
        private long dealitemidField;
        
        private int dealbuyeridField;
        
        /// <remarks/>
        public long dealeventid {
            get {
                return this.dealeventidField;
            }
            set {
                this.dealeventidField = value;
            }
        }
        
        /// <remarks/>
        public int dealeventtype {
            get {
                return this.dealeventtypeField;
            }
            set {
                this.dealeventtypeField = value;
            }
        }
        
        /// <remarks/>
        public long dealeventtime {
            get {
                return this.dealeventtimeField;
            }
            set {
                this.dealeventtimeField = value;
            }
        }
        
        /// <remarks/>
        public long dealid {
            get {
                return this.dealidField;
            }
            set {
                this.dealidField = value;
            }
        }
        
        /// <remarks/>
        public long dealtransactionid {
            get {
                return this.dealtransactionidField;
            }
            set {
                this.dealtransactionidField = value;
            }
        }
        
        /// <remarks/>
        public int dealsellerid {
            get {
                return this.dealselleridField;
            }
            set {
                this.dealselleridField = value;
            }
        }
        
        /// <remarks/>
        public long dealitemid {
            get {
                return this.dealitemidField;
            }
            set {
                this.dealitemidField = value;
            }
        }
        
        /// <remarks/>
        public int dealbuyerid {
            get {
                return this.dealbuyeridField;
            }
            set {
                this.dealbuyeridField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RangeDateValueStruct {
        
        private string fvaluerangedateminField;
        
        private string fvaluerangedatemaxField;
        
        /// <remarks/>
        public string fvaluerangedatemin {
            get {
                return this.fvaluerangedateminField;
            }
            set {
                this.fvaluerangedateminField = value;
            }
        }
        
        /// <remarks/>
        public string fvaluerangedatemax {
            get {
                return this.fvaluerangedatemaxField;
            }
            set {
                this.fvaluerangedatemaxField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RangeFloatValueStruct {
        
        private float fvaluerangefloatminField;
        
        private float fvaluerangefloatmaxField;
        
        /// <remarks/>
        public float fvaluerangefloatmin {
            get {
                return this.fvaluerangefloatminField;
            }
            set {
                this.fvaluerangefloatminField = value;
            }
        }
        
        /// <remarks/>
        public float fvaluerangefloatmax {
            get {
                return this.fvaluerangefloatmaxField;
            }
            set {
                this.fvaluerangefloatmaxField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RangeIntValueStruct {
        
        private int fvaluerangeintminField;
        
        private int fvaluerangeintmaxField;
        
        /// <remarks/>
        public int fvaluerangeintmin {
            get {
                return this.fvaluerangeintminField;
            }
            set {
                this.fvaluerangeintminField = value;
            }
        }
        
        /// <remarks/>
        public int fvaluerangeintmax {
            get {
                return this.fvaluerangeintmaxField;
            }
            set {
                this.fvaluerangeintmaxField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class FieldsValue {
        
        private int fidField;
        
        private string fvaluestringField;
        
        private int fvalueintField;
        
        private float fvaluefloatField;
        
        private byte[] fvalueimageField;
        
        private float fvaluedatetimeField;
        
        private string fvaluedateField;
        
        private RangeIntValueStruct fvaluerangeintField;
        
        private RangeFloatValueStruct fvaluerangefloatField;
        
        private RangeDateValueStruct fvaluerangedateField;
        
        /// <remarks/>
        public int fid {
            get {
                return this.fidField;
            }
            set {
                this.fidField = value;
            }
        }
        
        /// <remarks/>
        public string fvaluestring {
            get {
                return this.fvaluestringField;
            }
            set {
                this.fvaluestringField = value;
            }
        }
        
        /// <remarks/>
        public int fvalueint {
            get {
                return this.fvalueintField;
            }
            set {
                this.fvalueintField = value;
            }
        }
        
        /// <remarks/>
        public float fvaluefloat {
            get {
                return this.fvaluefloatField;
            }
            set {
                this.fvaluefloatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] fvalueimage {
            get {
                return this.fvalueimageField;
            }
            set {
                this.fvalueimageField = value;
            }
        }
        
        /// <remarks/>
        public float fvaluedatetime {
            get {
                return this.fvaluedatetimeField;
            }
            set {
                this.fvaluedatetimeField = value;
            }
        }
        
        /// <remarks/>
        public string fvaluedate {
            get {
                return this.fvaluedateField;
            }
            set {
                this.fvaluedateField = value;
            }
        }
        
        /// <remarks/>
        public RangeIntValueStruct fvaluerangeint {
            get {
                return this.fvaluerangeintField;
            }
            set {
                this.fvaluerangeintField = value;
            }
        }
        
        /// <remarks/>
        public RangeFloatValueStruct fvaluerangefloat {
            get {
                return this.fvaluerangefloatField;
            }
            set {
                this.fvaluerangefloatField = value;
            }
        }
        
        /// <remarks/>
        public RangeDateValueStruct fvaluerangedate {
            get {
                return this.fvaluerangedateField;
            }
            set {
                this.fvaluerangedateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CompanySecondAddressStruct {
        
        private string companyworkerfirstnameField;
        
        private string companyworkerlastnameField;
        
        private string companyaddressField;
        
        private string companypostcodeField;
        
        private string companycityField;
        
        private int companycountryidField;
        
        private int companystateidField;
        
        /// <remarks/>
        public string companyworkerfirstname {
            get {
                return this.companyworkerfirstnameField;
            }
            set {
                this.companyworkerfirstnameField = value;
            }
        }
        
        /// <remarks/>
        public string companyworkerlastname {
            get {
                return this.companyworkerlastnameField;
            }
            set {
                this.companyworkerlastnameField = value;
            }
        }
        
        /// <remarks/>
        public string companyaddress {
            get {
                return this.companyaddressField;
            }
            set {
                this.companyaddressField = value;
            }
        }
        
        /// <remarks/>
        public string companypostcode {
            get {
                return this.companypostcodeField;
            }
            set {
                this.companypostcodeField = value;
            }
        }
        
        /// <remarks/>
        public string companycity {
            get {
                return this.companycityField;
            }
            set {
                this.companycityField = value;
            }
        }
        
        /// <remarks/>
        public int companycountryid {
            get {
                return this.companycountryidField;
            }
            set {
                this.companycountryidField = value;
            }
        }
        
        /// <remarks/>
        public int companystateid {
            get {
                return this.companystateidField;
            }
            set {
                this.companystateidField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UserSentToDataStruct {
        
        private long useridField;
        
        private string userfirstnameField;
        
        private string userlastnameField;
        
        private string usercompanyField;
        
        private int usercountryidField;
        
        private string userpostcodeField;
        
        private string usercityField;
        
        private string useraddressField;
        
        /// <remarks/>
        public long userid {
            get {
                return this.useridField;
            }
            set {
                this.useridField = value;
            }
        }
        
        /// <remarks/>
        public string userfirstname {
            get {
                return this.userfirstnameField;
            }
            set {
                this.userfirstnameField = value;
            }
        }
        
        /// <remarks/>
        public string userlastname {
            get {
                return this.userlastnameField;
            }
            set {
                this.userlastnameField = value;
            }
        }
        
        /// <remarks/>
        public string usercompany {
            get {
                return this.usercompanyField;
            }
            set {
                this.usercompanyField = value;
            }
        }
        
        /// <remarks/>
        public int usercountryid {
            get {
                return this.usercountryidField;
            }
            set {
                this.usercountryidField = value;
            }
        }
        
        /// <remarks/>
        public string userpostcode {
            get {
                return this.userpostcodeField;
            }
            set {
                this.userpostcodeField = value;
            }
        }
        
        /// <remarks/>
        public string usercity {
            get {
                return this.usercityField;
            }
            set {
                this.usercityField = value;
            }
        }
        
        /// <remarks/>
        public string useraddress {
            get {
                return this.useraddressField;
            }
            set {
                this.useraddressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UserDataStruct {
        
        private long useridField;
        
        private string userloginField;
        
        private int userratingField;
        
        private string userfirstnameField;
        
        private string userlastnameField;
        
        private string usermaidennameField;
        
        private string usercompanyField;
        
        private int usercountryidField;
        
        private int userstateidField;
        
        private string userpostcodeField;
        
        private string usercityField;
        
        private string useraddressField;
        
        private string useremailField;
        
        private string userphoneField;
        
        private string userphone2Field;
        
        private int userssstatusField;
        
        private int sitecountryidField;
        
        private int userjuniorstatusField;
        
        private long userbirthdateField;
        
        private int userhasshopField;
        
        private int usercompanyiconField;
        
        private int userisallegrostandardField;
        
        /// <remarks/>
        public long userid {
            get {
                return this.useridField;
            }
            set {
                this.useridField = value;
            }
        }
        
        /// <remarks/>
        public string userlogin {
            get {
                return this.userloginField;
            }
            set {
                this.userloginField = value;
            }
        }
        
        /// <remarks/>
        public int userrating {
            get {
                return this.userratingField;
            }
            set {
                this.userratingField = value;
            }
        }
        
        /// <remarks/>
        public string userfirstname {
            get {
                return this.userfirstnameField;
            }
            set {
                this.userfirstnameField = value;
            }
        }
        
        /// <remarks/>
        public string userlastname {
            get {
                return this.userlastnameField;
            }
            set {
                this.userlastnameField = value;
            }
        }
        
        /// <remarks/>
        public string usermaidenname {
            get {
                return this.usermaidennameField;
            }
            set {
                this.usermaidennameField = value;
            }
        }
        
        /// <remarks/>
        public string usercompany {
            get {
                return this.usercompanyField;
            }
            set {
                this.usercompanyField = value;
            }
        }
        
        /// <remarks/>
        public int usercountryid {
            get {
                return this.usercountryidField;
            }
            set {
                this.usercountryidField = value;
            }
        }
        
        /// <remarks/>
        public int userstateid {
            get {
                return this.userstateidField;
            }
            set {
                this.userstateidField = value;
            }
        }
        
        /// <remarks/>
        public string userpostcode {
            get {
                return this.userpostcodeField;
            }
            set {
                this.userpostcodeField = value;
            }
        }
        
        /// <remarks/>
        public string usercity {
            get {
                return this.usercityField;
            }
            set {
                this.usercityField = value;
            }
        }
        
        /// <remarks/>
        public string useraddress {
            get {
                return this.useraddressField;
            }
            set {
                this.useraddressField = value;
            }
        }
        
        /// <remarks/>
        public string useremail {
            get {
                return this.useremailField;
            }
            set {
                this.useremailField = value;
            }
        }
        
        /// <remarks/>
        public string userphone {
            get {
                return this.userphoneField;
            }
            set {
                this.userphoneField = value;
            }
        }
        
        /// <remarks/>
        public string userphone2 {
            get {
                return this.userphone2Field;
            }
            set {
                this.userphone2Field = value;
            }
        }
        
        /// <remarks/>
        public int userssstatus {
            get {
                return this.userssstatusField;
            }
            set {
                this.userssstatusField = value;
            }
        }
        
        /// <remarks/>
        public int sitecountryid {
            get {
                return this.sitecountryidField;
            }
            set {
                this.sitecountryidField = value;
            }
        }
        
        /// <remarks/>
        public int userjuniorstatus {
            get {
                return this.userjuniorstatusField;
            }
            set {
                this.userjuniorstatusField = value;
            }
        }
        
        /// <remarks/>
        public long userbirthdate {
            get {
                return this.userbirthdateField;
            }
            set {
                this.userbirthdateField = value;
            }
        }
        
        /// <remarks/>
        public int userhasshop {
            get {
                return this.userhasshopField;
            }
            set {
                this.userhasshopField = value;
            }
        }
        
        /// <remarks/>
        public int usercompanyicon {
            get {
                return this.usercompanyiconField;
            }
            set {
                this.usercompanyiconField = value;
            }
        }
        
        /// <remarks/>
        public int userisallegrostandard {
            get {
                return this.userisallegrostandardField;
            }
            set {
                this.userisallegrostandardField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UserPostBuyDataStruct {
        
        private UserDataStruct userdataField;
        
        private UserSentToDataStruct usersenttodataField;
        
        private string[] userbankaccountsField;
        
        private CompanySecondAddressStruct companysecondaddressField;
        
        /// <remarks/>
        public UserDataStruct userdata {
            get {
                return this.userdataField;
            }
            set {
                this.userdataField = value;
            }
        }
        
        /// <remarks/>
        public UserSentToDataStruct usersenttodata {
            get {
                return this.usersenttodataField;
            }
            set {
                this.usersenttodataField = value;
            }
        }
        
        /// <remarks/>
        public string[] userbankaccounts {
            get {
                return this.userbankaccountsField;
            }
            set {
                this.userbankaccountsField = value;
            }
        }
        
        /// <remarks/>
        public CompanySecondAddressStruct companysecondaddress {
            get {
                return this.companysecondaddressField;
            }
            set {
                this.companysecondaddressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ItemPostBuyDataStruct {
        
        private long itemidField;
        
        private UserPostBuyDataStruct[] userspostbuydataField;
        
        /// <remarks/>
        public long itemid {
            get {
                return this.itemidField;
            }
            set {
                this.itemidField = value;
            }
        }
        
        /// <remarks/>
        public UserPostBuyDataStruct[] userspostbuydata {
            get {
                return this.userspostbuydataField;
            }
            set {
                this.userspostbuydataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PostBuyFormShipmentTrackingStruct {
        
        private int postbuyformoperatoridField;
        
        private string postbuyformpackageidField;
        
        private string postbuyformpackagestatusField;
        
        /// <remarks/>
        public int postbuyformoperatorid {
            get {
                return this.postbuyformoperatoridField;
            }
            set {
                this.postbuyformoperatoridField = value;
            }
        }
        
        /// <remarks/>
        public string postbuyformpackageid {
            get {
                return this.postbuyformpackageidField;
            }
            set {
                this.postbuyformpackageidField = value;
            }
        }
        
        /// <remarks/>
        public string postbuyformpackagestatus {
            get {
                return this.postbuyformpackagestatusField;
            }
            set {
                this.postbuyformpackagestatusField = value;
            }
        }
    }
}
