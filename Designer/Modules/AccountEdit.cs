/*
 * Edits one account inside a master edit form by hosting one of two child frames: a firm frame
 * when the account's subject has a firm, otherwise a person frame. The hosting form sets
 * ActualItem and MasterEditForm, then calls IndexChanged or UpdateGUIData, which lazily creates
 * the matching frame, hides the other one and loads the account into it. Edits in a frame are
 * relayed to the master form through OnDataChanged and tracked in dataChanged. Saving goes through
 * UpdateObject, which asks the frame currently chosen by the same firm test to save before the
 * account itself is saved.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.Frames;

#endregion

namespace Quaretix.InShop.Designer.Modules
{
  /// <summary>
  /// Implements IMasterEditControl, so the master edit form drives it through the interface members
  /// rather than the control acting on its own.
  /// </summary>
  public class AccountEdit : System.Windows.Forms.UserControl, IMasterEditControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DesignerInfrastructure infrastructure;
    private InterModuleMethodInvoker invoker;
    private EditorModes editorMode;
    private MasterEditForm masterEditForm;
    private BaseBusinessObject actualItem;
    private bool dataChanged = false;
    private bool disableEvents = false;

    public bool IsFirm = false;

    private PersonFrame personFrame;
    private FirmFrame firmFrame;

    public AccountEdit()
    {
      // Required designer for Windows.Forms support
			InitializeComponent();

      InstanceInfo.Infrastructure.SetHelpTopic(this, @"adresar\ucet.htm");
    }

    public void MasterFormClosing()
    {}

    /// <summary>
    /// Returns false without touching the collection.
    /// </summary>
    public virtual bool RefreshItemInCollection(int index, SortedCollection dataCollection)
    {
      return false;
    }

    public DesignerInfrastructure Infrastructure
    {
      get {return infrastructure;}
      set {infrastructure = value;}
    }

    public InterModuleMethodInvoker Invoker
    {
      get {return invoker;}
      set {invoker = value;}
    }

    /// <summary>
    /// Fills the frames with events suppressed so that loading values does not count as a user
    /// edit. dataChanged is cleared afterwards because OnDataChanged still sets it while events are
    /// suppressed.
    /// </summary>
    public void IndexChanged()
    {
      if (actualItem == null) return;

      disableEvents = true;
      UpdateGUIData();
      disableEvents = false;
      dataChanged = false;
    }

    public void ActiveLanguageChanged()
    {}

    public void DefaultCurrencyChanged()
    {}

    public void UpdateGUIData()
    {
      ShowAccountDetails();
    }

    public BaseBusinessObject ActualItem
    {
      get { return actualItem; }
      set { actualItem = value; }
    }

    /// <summary>
    /// When the user answers No to the save prompt, this returns true without saving, so the caller
    /// carries on as if the save succeeded. The frame is chosen by the same firm test as
    /// ShowAccountDetails, so that frame must already have been created by a prior display.
    /// </summary>
    public bool UpdateObject(bool showMessage, bool checkVersion)
    {
      bool result = false;

      if (showMessage && dataChanged)
      {
        if (StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(TextId.SaveData),
          infrastructure.LanguageManager.GetString(TextId.Saving), MessageBoxButtons.YesNo, MessageBoxIcon.Question, infrastructure.LanguageManager) == DialogResult.No) return true;
      }

      if (((Account) actualItem).Subject != null && ((Account) actualItem).Subject.Firm != null)
      {
        result = firmFrame.Save(showMessage, checkVersion);
      }
      else
      {
        result =  personFrame.Save(showMessage, checkVersion);
      }

      // The account is marked and saved only after the frame's save succeeds. On failure
      // dataChanged stays true, so the data still counts as unsaved.
      if (result)
      {
        ((Account) actualItem).MarkAsSend();
        actualItem.Save();

        dataChanged = false;
      }

      return result;
    }

    public bool IsDataChanged
    {
      get { return dataChanged; }
    }

    public UserControl ClientUserControl
    {
      get { return this; }
    }

    public EditorModes EditorMode
    {
      get { return editorMode; }
      set { editorMode = value; }
    }

    public MasterEditForm MasterEditForm
    {
      set { masterEditForm = value; }
    }

    public void UpdateGUI()
    {
      if (editorMode == EditorModes.New)
      {
        masterEditForm.HeaderText = infrastructure.LanguageManager.GetString(TextId.CreatingNewAccount);
      }
      else
      {
        masterEditForm.HeaderText = infrastructure.LanguageManager.GetString(TextId.ChangingAccount);
      }
    }

    /// <summary>
    /// The firm is added only when the accounts module is creating a firm, and that is what later
    /// makes ShowAccountDetails choose the firm frame. The role comes from the active instance,
    /// falling back to Customers when there is no instance.
    /// </summary>
    public BaseBusinessObject CreateNewItem()
    {
      Account account = infrastructure.BusinessCore.CreateAccount();
      account.CreateNewSubject();
      account.Subject.CreateNewContactAddress();

      if (((AccountsModuleControl) masterEditForm.Codebook).CreatingNewFirm) account.Subject.CreateNewFirm();

      account.AccountRole = InstanceInfo.Infrastructure.BusinessCore.GetRole(InstanceInfo.Instance == null ? EnumRole.Customers : InstanceInfo.Instance.ActiveEnumRole);

      return account;
    }

    public void FocusDefaultControl()
    {}

    /// <summary>
    /// Picks the first non-empty value among the company name, "Surname FirstName" and the
    /// username. For example, an empty company, surname "Novak" and empty first name give "Novak "
    /// trimmed to "Novak". When a value is found, it fills slot 0 of TaskBarTextFormat and the
    /// prefix fills slot 1; otherwise the prefix is returned alone.
    /// </summary>
    public string CurrentWindowText
    {
      get
      {
        string prefixText = (editorMode == EditorModes.New) ? infrastructure.LanguageManager.GetString(TextId.CreatingNewAccount) : infrastructure.LanguageManager.GetString(TextId.ChangingAccount);

        string username = string.Empty;
        string personName = string.Empty;
        string companyName = string.Empty;
      

          if (actualItem != null) username = ((Account) actualItem).Username.Trim();


          if (actualItem != null && ((Account) actualItem).Subject != null)
          {

            if (((Account) actualItem).Subject.ContactAddress != null) personName = (((Account) actualItem).Subject.ContactAddress.Surname + " " + ((Account) actualItem).Subject.ContactAddress.FirstName).Trim();

            if (((Account) actualItem).Subject.Firm != null) companyName = ((Account) actualItem).Subject.Firm.CompanyName.Trim();
          }

        

        string objectInfo = string.Empty;

        if (companyName != string.Empty)
          objectInfo = companyName;
        else
          if (personName != string.Empty)
          objectInfo = personName;
        else
          if (username != string.Empty)
          objectInfo = username;
            
        if (objectInfo != string.Empty)
          prefixText = string.Format(masterEditForm.TaskBarTextFormat, objectInfo, prefixText);

        return prefixText;
      }
    }

    /// <summary>
    /// Edits are ignored while events are suppressed or before a master form is attached.
    /// </summary>
    public void DataChanged()
    {
        if (!disableEvents)
        {
            if (masterEditForm != null)
            {
                dataChanged = true;
                masterEditForm.DataChanged();
            }
        }
    }

    /// <summary>
    /// The wait cursor is restored in finally even if a frame throws. A null item leaves whichever
    /// frame was shown before as it is.
    /// </summary>
    public void ShowAccountDetails()
    {
      Cursor.Current = Cursors.WaitCursor;

      try
      {
        if (actualItem != null)
        {
          if (((Account) actualItem).Subject != null && ((Account) actualItem).Subject.Firm != null)
          {
            ShowFirmFrame();
          }
          else
          {
            ShowPersonFrame();
          }
        }
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// The frame is created only on the first call, so its change handler is attached once. It
    /// receives masterEditForm only at creation, so the form must be set before the first display.
    /// The account is bound before PrepareForUpdate and ShowAccountDetails run on it.
    /// </summary>
    private void ShowFirmFrame()
    {
      if (firmFrame == null)
      {
        firmFrame = new FirmFrame();
        Controls.Add(firmFrame);
        firmFrame.Dock = DockStyle.Fill;
        firmFrame.OnDataChanged += new EventHandler(OnDataChanged);
        firmFrame.MasterEditForm = masterEditForm;
      }
      if (personFrame != null && personFrame.Visible) 
      {
        personFrame.Visible = false;
      }

      firmFrame.Visible = true;
      firmFrame.Account = (Account)actualItem;
      firmFrame.PrepareForUpdate();
      firmFrame.ShowAccountDetails();
    }

    /// <summary>
    /// Mirrors ShowFirmFrame for the person frame and hides the firm frame, so that only one frame
    /// is visible at a time.
    /// </summary>
    private void ShowPersonFrame()
    {
      if (personFrame == null)
      {
        personFrame = new PersonFrame();
        Controls.Add(personFrame);
        personFrame.Dock = DockStyle.Fill;
        personFrame.OnDataChanged += new EventHandler(OnDataChanged);
        personFrame.MasterEditForm = masterEditForm;
      }
      if (firmFrame != null && firmFrame.Visible)
      {
        firmFrame.Visible = false;
      }

      personFrame.Visible = true;
      personFrame.Account = (Account)actualItem;
      personFrame.PrepareForUpdate();
      personFrame.ShowAccountDetails();
    }

    /// <summary>
    /// Unlike DataChanged, this marks the data changed even while events are suppressed. It only
    /// skips notifying the master form, which must already be set.
    /// </summary>
    private void OnDataChanged(object sender, EventArgs e)
    {
        dataChanged = true;
        if (!disableEvents) masterEditForm.DataChanged();
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			this.SuspendLayout();
			// 
			// AccountEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Name = "AccountEdit";
			this.Size = new System.Drawing.Size(780, 593);
			this.ResumeLayout(false);

    }

    #endregion

    #region Component Disposing

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // components is disposed only when disposing is true, that is, on an explicit Dispose call.
      if( disposing )
      {
        if( components != null )
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #endregion

    /// <summary>
    /// Returns the incoming item unchanged, so the master form keeps the item it proposed.
    /// </summary>
    public virtual BaseBusinessObject OnActualItemChanging(BaseBusinessObject item)
    {
      return item;
    }
  }
}
