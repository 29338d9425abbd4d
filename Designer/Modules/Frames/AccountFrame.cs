using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Misc.Exceptions;

namespace Quaretix.InShop.Designer.Modules.Frames
{
    /// <summary>
    /// The fields of an account that AccountEdit shows: its username and, under the fields that a
    /// subclass adds, the contact address of its subject. Save writes the fields into the account
    /// and its subject and saves the subject; the account itself is saved by the editor.
    /// </summary>
    public class AccountFrame : UserControl
    {
        private const int LABEL_WIDTH = 150;

        private Account account;
        private MasterEditForm masterEditForm;
        private bool loading;
        private int nextTop = 12;

        private TextBox tbUsername;
        private TextBox tbFirstName;
        private TextBox tbSurname;
        private TextBox tbEmail;
        private TextBox tbPhone;
        private TextBox tbStreet;
        private TextBox tbCity;
        private TextBox tbZIP;

        /// <summary>
        /// The user changed a field.
        /// </summary>
        public event EventHandler OnDataChanged;

        public AccountFrame()
        {
            BackColor = Color.Transparent;
            Font = new Font("Tahoma", 8.25F);
            AutoScroll = true;
            AddHeading(GetString(4160));
            tbUsername = AddField("tbUsername", GetString(4161));
        }

        public MasterEditForm MasterEditForm
        {
            set { masterEditForm = value; }
        }

        public Account Account
        {
            set { account = value; }
        }

        protected Account ShownAccount
        {
            get { return account; }
        }

        /// <summary>
        /// The subject's parts that are not changed are read again, so the edit starts from what
        /// is saved now.
        /// </summary>
        public void PrepareForUpdate()
        {
            Subject subject = account.Subject;
            if (subject == null) return;
            subject.PrepareForUpdate();
            if (subject.ContactAddress != null) subject.ContactAddress.PrepareForUpdate();
            if (subject.Firm != null) subject.Firm.PrepareForUpdate();
        }

        /// <summary>
        /// Fills the fields from the account; that is no change of the user's.
        /// </summary>
        public void ShowAccountDetails()
        {
            loading = true;
            try
            {
                tbUsername.Text = account.Username;
                ContactAddress address = Address;
                tbFirstName.Text = address == null ? string.Empty : address.FirstName;
                tbSurname.Text = address == null ? string.Empty : address.Surname;
                tbEmail.Text = address == null ? string.Empty : address.Email;
                tbPhone.Text = address == null ? string.Empty : address.Phone;
                tbStreet.Text = address == null ? string.Empty : address.Street;
                tbCity.Text = address == null ? string.Empty : address.City;
                tbZIP.Text = address == null ? string.Empty : address.ZIP;
                ShowDetails();
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>
        /// Checks the fields, writes them into the account and saves its subject. False, after
        /// telling the user why, when the fields are not complete or the user does not overwrite
        /// a newer save of somebody else (the account is then shown as saved). The editor asked
        /// whether to save (showMessage) before.
        /// </summary>
        public bool Save(bool showMessage, bool checkVersion)
        {
            string error = CheckDetails();
            if (error == null && tbUsername.Text.Trim().Length == 0)
                error = GetString(4150);
            if (error == null && UsernameTaken(tbUsername.Text.Trim()))
                error = string.Format(GetString(4153), tbUsername.Text.Trim());
            if (error != null)
            {
                StandardHTMLDialog.Show(GetString(4154), error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            account.Username = tbUsername.Text.Trim();
            if (account.Subject == null) account.CreateNewSubject();
            if (account.Subject.ContactAddress == null) account.Subject.CreateNewContactAddress();
            ContactAddress address = account.Subject.ContactAddress;
            address.FirstName = Value(tbFirstName);
            address.Surname = Value(tbSurname);
            address.Email = Value(tbEmail);
            address.Phone = Value(tbPhone);
            address.Street = Value(tbStreet);
            address.City = Value(tbCity);
            address.ZIP = Value(tbZIP);
            ReadDetails();
            try
            {
                account.Subject.Save(checkVersion);
                return true;
            }
            catch (EObjectOldVersion)
            {
                if (StandardHTMLDialog.Show(GetString(204), GetString(205), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    return Save(showMessage, false);
                address.Refresh();
                if (account.Subject.Firm != null) account.Subject.Firm.Refresh();
                masterEditForm.RefreshActualItem();
                return false;
            }
        }

        /// <summary>
        /// The contact address of the account's subject; null when it has none.
        /// </summary>
        protected ContactAddress Address
        {
            get { return account.Subject == null ? null : account.Subject.ContactAddress; }
        }

        /// <summary>
        /// Shows the subclass's fields.
        /// </summary>
        protected virtual void ShowDetails()
        {
        }

        /// <summary>
        /// The reason why the subclass's fields cannot be saved; null when they can.
        /// </summary>
        protected virtual string CheckDetails()
        {
            return null;
        }

        /// <summary>
        /// Writes the subclass's fields into the account's subject.
        /// </summary>
        protected virtual void ReadDetails()
        {
        }

        /// <summary>
        /// Adds the fields of the contact address under the fields added so far.
        /// </summary>
        protected void AddAddressFields(string heading)
        {
            AddHeading(heading);
            tbFirstName = AddField("tbFirstName", GetString(4162));
            tbSurname = AddField("tbSurname", GetString(4163));
            tbEmail = AddField("tbEmail", GetString(4164));
            tbPhone = AddField("tbPhone", GetString(4165));
            tbStreet = AddField("tbStreet", GetString(4166));
            tbCity = AddField("tbCity", GetString(4167));
            tbZIP = AddField("tbZIP", GetString(4168));
        }

        protected void AddHeading(string text)
        {
            Label heading = new Label();
            heading.Text = text;
            heading.Font = new Font(Font, FontStyle.Bold);
            heading.SetBounds(12, nextTop + 6, 400, 18);
            Controls.Add(heading);
            nextTop += 28;
        }

        /// <summary>
        /// A text box with its label under the fields added so far.
        /// </summary>
        protected TextBox AddField(string name, string labelText)
        {
            Label label = new Label();
            label.Text = labelText;
            label.SetBounds(24, nextTop + 3, LABEL_WIDTH, 16);
            TextBox textBox = new TextBox();
            textBox.Name = name;
            textBox.SetBounds(24 + LABEL_WIDTH, nextTop, 320, 21);
            textBox.TextChanged += new EventHandler(field_TextChanged);
            Controls.Add(label);
            Controls.Add(textBox);
            nextTop += 26;
            return textBox;
        }

        /// <summary>
        /// The text of the field; null for an empty one.
        /// </summary>
        protected static string Value(TextBox textBox)
        {
            string text = textBox.Text.Trim();
            return text.Length == 0 ? null : text;
        }

        protected static string GetString(int id)
        {
            return InstanceInfo.Infrastructure.LanguageManager.GetString(id);
        }

        private bool UsernameTaken(string username)
        {
            return Convert.ToInt32(InstanceInfo.Infrastructure.DbEngine.ExecuteScalar(CommandType.Text,
                "SELECT COUNT(*) FROM [Accounts] WHERE [Username] = @p0 AND [IDAccount] <> @p1", username, account.PrimaryKey)) > 0;
        }

        private void field_TextChanged(object sender, EventArgs e)
        {
            if (!loading && OnDataChanged != null) OnDataChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The account of a person: its username and the person's contact address.
    /// </summary>
    public class PersonFrame : AccountFrame
    {
        public PersonFrame()
        {
            Name = "PersonFrame";
            AddAddressFields(GetString(4169));
        }

        protected override string CheckDetails()
        {
            return Controls["tbSurname"].Text.Trim().Length == 0 ? GetString(4151) : null;
        }
    }

    /// <summary>
    /// The account of a firm: its username, the firm's name, registration and VAT numbers, and
    /// the contact address of its contact person.
    /// </summary>
    public class FirmFrame : AccountFrame
    {
        private TextBox tbCompanyName;
        private TextBox tbCompanyID;
        private TextBox tbVATID;

        public FirmFrame()
        {
            Name = "FirmFrame";
            AddHeading(GetString(4170));
            tbCompanyName = AddField("tbCompanyName", GetString(4171));
            tbCompanyID = AddField("tbCompanyID", GetString(4172));
            tbVATID = AddField("tbVATID", GetString(4173));
            AddAddressFields(GetString(4174));
        }

        protected override void ShowDetails()
        {
            Firm firm = ShownAccount.Subject == null ? null : ShownAccount.Subject.Firm;
            tbCompanyName.Text = firm == null ? string.Empty : firm.CompanyName;
            tbCompanyID.Text = firm == null ? string.Empty : firm.CompanyID;
            tbVATID.Text = firm == null ? string.Empty : firm.VATID;
        }

        protected override string CheckDetails()
        {
            return tbCompanyName.Text.Trim().Length == 0 ? GetString(4152) : null;
        }

        protected override void ReadDetails()
        {
            if (ShownAccount.Subject.Firm == null) ShownAccount.Subject.CreateNewFirm();
            Firm firm = ShownAccount.Subject.Firm;
            firm.CompanyName = tbCompanyName.Text.Trim();
            firm.CompanyID = Value(tbCompanyID);
            firm.VATID = Value(tbVATID);
        }
    }
}
