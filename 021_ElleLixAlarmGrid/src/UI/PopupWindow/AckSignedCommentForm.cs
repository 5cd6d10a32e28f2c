/*
 * Shows a modal acknowledgement dialog that takes a comment and checks the operator's identity
 * before closing with OK. The identity comes either from user name, domain and password, or from a
 * smart-card certificate and PIN. When smart card is configured, the constructor registers a
 * window message, hands the form handle to the smart-card wrapper and counts readers, and it picks
 * the certificate layout only when that count is above zero. Shown fills the certificate list,
 * WndProc keeps it in step with messages posted to the form, and the two toggle buttons switch
 * layouts. btnOK_Click validates and logs on through the authenticator; on success it stores
 * comment, user and domain for the caller, and FormClosing blocks the OK close while m_bDialogOpen
 * is true.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Logic.AlarmManager;
using ElleLix.AlarmGrid.UI.CommonControl;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ArchestrA.Security;

namespace ElleLix.AlarmGrid.UI.PopupWindow
{
    /// <summary>
    /// Popup form that allows user to enter a comment when acknowledging an alarm.
    /// </summary>
    public partial class AckSignedCommentForm : Form
    {
        #region Private Members

        /// <summary>
        /// State values passed to ChangeSmartCardEventHandelState: 1 hands the form handle to the
        /// wrapper in RegisterWindowMessage, and 0 releases it on a successful OK or on Cancel.
        /// </summary>
        private const int m_RegisterWindow = 1;
        private const int m_ReleaseWindow = 0;
        /// <summary>
        /// Starts from the constructor argument and is flipped by the two toggle buttons, so
        /// IsSmartCardConfigured reports the mode currently chosen, which selects the path in
        /// validation, log-on and text checks.
        /// </summary>
        private bool m_bIsSmartCard;
        /// <summary>
        /// Refilled by GetSmartCardDetails; each entry is read as a string and added to
        /// combUserList.
        /// </summary>
        private object[] m_CertificateArray;
        private object[] m_CredentialsArray;
        private ushort m_comboIndex;
        private bool m_bDialogOpen = true;
        /// <summary>
        /// Readers found in the constructor or by GetSmartCardDetails; a value above zero, together
        /// with smart-card mode and a disabled domain box, is the test used for the certificate
        /// layout being in use.
        /// </summary>
        private int m_nReadersCount;
        private SmartCardWrapper m_SmartCardWrapper;
        /// <summary>
        /// When true, the password layout prefills the user and domain boxes from LoggedUserName
        /// and DomainName instead of clearing them.
        /// </summary>
        private bool m_IsUserLoggedIn;
        private UserAuthenticatorClass m_userAuthClass;
        /// <summary>
        /// Set once in the constructor; decides whether a domain is prefixed to the user name and
        /// whether a backslash is accepted in the user box.
        /// </summary>
        private EAUTHMODE m_eACKAuthenticateMode;
        /// <summary>
        /// Message id obtained in RegisterWindowMessage; WndProc compares every incoming message
        /// against it.
        /// </summary>
        private uint m_SmartCardRegMessageId;
        private string m_strComment = string.Empty;
        /// <summary>
        /// In certificate layout this holds the selected combo entry, written by
        /// combUserList_SelectedIndexChanged, rather than the user box text.
        /// </summary>
        private string m_strUserName = string.Empty;
        private string m_strDomainName = string.Empty;
        private string m_LoggedUserName = string.Empty;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Instantiates an instance of AckSignedCommentForm
        /// </summary>
        public AckSignedCommentForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Instantiates an instance of AckSignedCommentForm
        /// </summary>
        /// <param name="bIsSmartCard">boolean to support smart card</param>
        /// <param name="bMultipleAlarmsSelect">Multiple Alarms selected</param>
        /// <param name="securityMode">ACK Authentication mode for Galaxy Security</param>
        public AckSignedCommentForm(bool bIsSmartCard, bool bMultipleAlarmsSelect, EAUTHMODE securityMode)
        {
            // Every step below touches designer controls, so InitializeComponent has to run first;
            // layout is then suspended while controls are hidden and relabelled and resumed once
            // at the end.
            InitializeComponent();
            SuspendLayout();
            m_bIsSmartCard = bIsSmartCard;
            string strErrorMessage = string.Empty;
            if (IsSmartCardConfigured)
            {
                try
                {
                    // The chain stops at the first step that fails, and each such failure leaves
                    // m_nReadersCount at its default of 0.
                    m_SmartCardWrapper = new SmartCardWrapper();
                    if (m_SmartCardWrapper != null)
                    {
                        // Reading Handle inside RegisterWindowMessage creates the window handle
                        // already here, so the wrapper has a target before the readers are
                        // checked.
                        RegisterWindowMessage();
                        if (m_SmartCardWrapper.InitSmartCardReader(out strErrorMessage))
                        {
                            if (m_SmartCardWrapper.CheckConnectedSmartCardReaders(out m_nReadersCount, out strErrorMessage))
                            {
                                if (m_nReadersCount > 0)
                                {
                                    LayoutForSmartCardConfigured();
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageUtil.LogErrorMessage("AckSignedCommentForm of ACK Signature Dialog. Error:" + e.ToString());
                }
                // Reached after an exception as well, so any failure above, or a count of 0, falls
                // back to the password layout while smart-card mode stays set.
                if (m_nReadersCount == 0)
                {
                    LayoutForUsePasswordConfigured();
                }
            }
            
            if (bMultipleAlarmsSelect)
            {
                this.Text = StringUtil.GetErrorMessage("ACK_ALARMS");
            }
            else
            {
                this.Text = StringUtil.GetErrorMessage("ACK_ALARM");
            }

            // Windows-user mode takes no domain, so the box is locked; the DomainName setter and
            // txtbUser_TextChanged also leave it locked in this mode.
            if (securityMode == EAUTHMODE.AUTH_WINDOWS_USER)
            {
                txtbDomain.Enabled = false;
            }

            // Stored after the layout calls, which do not read it; the handlers and DomainName
            // setter that do read it run later.
            m_eACKAuthenticateMode = securityMode;

            ResumeLayout(false);
            
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Property for Is User Logged
        /// </summary>
        public bool IsUserLogged
        {
            get
            {
                return m_IsUserLoggedIn;
            }

            set
            {
                m_IsUserLoggedIn = value;
            }
        }

        private UserAuthenticatorClass UserAuthenticator
        {
            get
            {
                // Created on first use and reused for every later log-on attempt in this dialog.
                if (m_userAuthClass == null)
                {
                    m_userAuthClass = new UserAuthenticatorClass();
                }
                return m_userAuthClass;
            }
        }

        private EAUTHMODE GalaxySecurityAuthenticateMode
        {
            get
            {
                return m_eACKAuthenticateMode;
            }
        }

        /// <summary>
        /// The comment entered by the user.
        /// </summary>
        public string Comment
        {
            get
            {
                return m_strComment;
            }
            set
            {
                // Setting a comment from outside fills the box and locks it, unlike UpdateComment;
                // btnOK_Click later overwrites the stored value with the box text on success.
                m_strComment = value;
                txtbComment.Text = m_strComment;
                txtbComment.Enabled = false;
            }
        }

        /// <summary>
        /// User's Name for Alarm ACK (authenticated user)
        /// </summary>
        public string UserName
        {
            get
            {
                return m_strUserName;
            }
            set
            {
                // The box is visible only in password layout; in certificate layout the selected
                // combo entry overwrites m_strUserName.
                m_strUserName = value;
                txtbUser.Text = m_strUserName;
            }
        }

        /// <summary>
        /// Property for storing user name
        /// </summary>
        public string LoggedUserName
        {
            get
            {
                return m_LoggedUserName;
            }

            set
            {
                m_LoggedUserName = value;
            }
        }
        
        /// <summary>
        /// User's domain name
        /// </summary>
        public string DomainName
        {
            get
            {
                return m_strDomainName;
            }

            set
            {
                m_strDomainName = value;
                StringComparer comparer = StringComparer.OrdinalIgnoreCase;
                // The name in the comparison is stored with its fixed capitalisation; any other
                // domain is upper-cased, e.g. corp becomes CORP.
                if (comparer.Compare(m_strDomainName, "archestra") == 0)
                {
                    m_strDomainName = "ArchestrA";
                }
                else
                {
                    m_strDomainName = m_strDomainName.ToUpper();
                }
                txtbDomain.Text = m_strDomainName;

                // In certificate layout the domain box stays locked whatever the mode; otherwise
                // only windows-user mode locks it.
                if (IsSmartCardConfigured && m_nReadersCount > 0)
                {
                    txtbDomain.Enabled = false;
                    return;
                }
                if(GalaxySecurityAuthenticateMode == EAUTHMODE.AUTH_WINDOWS_USER)
                {
                    txtbDomain.Enabled = false;
                }
                else
                {
                    txtbDomain.Enabled = true;
                }                  
            }
        }

        /// <summary>
        /// boolean to support smart card
        /// </summary>
        public bool IsSmartCardConfigured
        {
            get
            {
                return m_bIsSmartCard;
            }
        }
        #endregion


        #region Other Methods

        #region Smart Card Methods

        /// <summary>
        /// To Layout for the Smart Card if the Smart Card is configured
        /// </summary>
        private void LayoutForSmartCardConfigured()
        {
            // Swaps the user box for the certificate list, relabels the fields and hides a preset,
            // disabled domain; that disabled domain box is what ValidateControlsData and
            // btnOK_Click read as the sign of this layout.
            txtbUser.Enabled = false;
            txtbUser.Visible = false;
            btnUseSmartCard.Image = (Properties.Resources.smartcard_disabled);
            btnUseSmartCard.Enabled = false;
            lblUser.Text = "Certificate";
            lblPassword.Text = "PIN";
            combUserList.Visible = true;
            combUserList.Enabled = true;
            btnUsePassword.Visible = true;
            btnUsePassword.Enabled = true;
            btnUsePassword.Image = (Properties.Resources.Generic_Person_Logon);
            txtbDomain.Text = "ArchestrA";
            txtbDomain.Enabled = false;
            txtbDomain.Visible = false;
            lblDomain.Visible = false;   
            // Both layout methods clear the secret box, so a password typed in one layout is never
            // sent as a PIN in the other, or the reverse.
            txtbPassword.Clear();
        }

        /// <summary>
        /// To Layout when use password button is configured
        /// </summary>
        private void LayoutForUsePasswordConfigured()
        {
            // Mirror of LayoutForSmartCardConfigured: user and domain boxes come back, the
            // smart-card button is enabled and the password button greyed, so the toggle always
            // offers the other mode.
            combUserList.Enabled = false;
            combUserList.Visible = false;
            btnUsePassword.Image = (Properties.Resources.Generic_Person_Logon_Disabled);
            btnUsePassword.Enabled = false;
            lblPassword.Text = "Password";
            lblUser.Text = "Username";
            txtbUser.Visible = true;
            txtbUser.Enabled = true;
            btnUseSmartCard.Visible = true;
            btnUseSmartCard.Enabled = true;
            btnUseSmartCard.Image = (Properties.Resources.smartcard);
            txtbDomain.Visible = true;
            txtbDomain.Enabled = true;
            lblDomain.Visible = true; 
            txtbPassword.Clear();
            
            // A logged-in user is prefilled with user and domain; otherwise both boxes start
            // empty.
            if (IsUserLogged)
            {
                txtbDomain.Text = DomainName;
                txtbUser.Clear();
                txtbUser.Text = LoggedUserName;
            }
            else
            {
                txtbDomain.Clear();
                txtbUser.Clear();
            }
        }

        /// <summary>
        /// Event handler when use smart card button is clicked
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The EventArgs of this event</param>
        private void btnUseSmartCard_Click(object sender, EventArgs e)
        {
            SuspendLayout();
            // The flag is flipped before the layout so validation and log-on take the certificate
            // path on the next OK.
            m_bIsSmartCard = true;
            LayoutForSmartCardConfigured();
            ResumeLayout(false);
            Invalidate();
        }

        /// <summary>
        /// Event handler when use password button is clicked
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The EventArgs of this event</param>
        private void btnUsePassword_Click(object sender, EventArgs e)
        {
            SuspendLayout();
            // With the flag false, btnOK_Click takes the password path even though m_nReadersCount
            // still holds the counted readers.
            m_bIsSmartCard = false;
            LayoutForUsePasswordConfigured();
            ResumeLayout(false);
            Invalidate();
        }
        #endregion


        /// <summary>
        /// Returns false and shows an error only for a missing identity: no certificate listed in
        /// certificate layout, or an empty user box in password layout. The password or PIN is not
        /// checked, so an empty one goes on to the log-on call.
        /// </summary>
        private bool ValidateControlsData()
        {
            bool bResult = true;

            // Same three-part test btnOK_Click uses to choose the certificate path; the two must
            // stay in step or validation and log-on would disagree on the layout.
            if (IsSmartCardConfigured && !txtbDomain.Enabled && m_nReadersCount > 0)
            {
                if (combUserList.Items.Count == 0)
                {
                    bResult = false;
                    MessageUtil.DisplayErrorDialog(StringUtil.GetErrorMessage("ACK_User_Empty"));
                    MessageUtil.LogWarningMessage(StringUtil.GetErrorMessage("ACK_No_Smart_Card"));
                    combUserList.Focus();
                }
            }
            else
            {
                if (txtbUser.Enabled)
                {
                    if (txtbUser.Text == string.Empty)
                    {
                        bResult = false;
                        MessageUtil.DisplayErrorDialog(StringUtil.GetErrorMessage("ACK_User_Empty"));
                        MessageUtil.LogWarningMessage(StringUtil.GetErrorMessage("ACK_User_Empty"));
                        txtbUser.Focus();
                    }
                }
                
                
            }
            return bResult;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs once the OK button has set DialogResult.OK; only the success branch clears
                // m_bDialogOpen, which lets FormClosing accept the close.
                if (ValidateControlsData())
                {   
                    ELOGIN authMethod = new ELOGIN();
                    string message = null;
                    string authenticatedDomainUserName = string.Empty;
                    ISecurityToken userToken = null;
                    string strAuthuser = string.Empty;

                    bool bResult = false;
                    string certificateChain = string.Empty;
                    string strUserName = string.Empty;
                    
                    if (IsSmartCardConfigured && !txtbDomain.Enabled && m_nReadersCount > 0)
                    {
                        string[] strUser = m_strUserName.Split(new char[] { '\\' });

                        if (strUser.Length == 2)
                        {
                            strAuthuser = strUser[1];
                        }
                        else
                        {
                            strAuthuser = m_strUserName;
                        }

                        if (m_SmartCardWrapper != null)
                        {
                            try
                            {
                                // The short name looks up the certificate chain, and the log-on
                                // then receives the full entry, the chain and the PIN from the
                                // password box. A false result skips log-on and leaves userToken
                                // null, which the failure branch handles.
                                bResult = m_SmartCardWrapper.GetCredentialOfUserCertificate(strAuthuser, out certificateChain, out strUserName);
                                if (bResult)
                                {
                                    userToken = UserAuthenticator.SmartCardLogIn(string.Empty, string.Empty, m_strUserName, certificateChain, txtbPassword.Text, out authMethod, out message, out authenticatedDomainUserName);
                                }
                            }
                            catch (Exception ee)
                            {
                                MessageUtil.LogWarningMessage("Get Credential Of UserCertificate Error:" + ee.ToString());
                                bResult = false;
                            }
                        }
                    }
                    else
                    {
                        strAuthuser = txtbUser.Text;
                        if (EAUTHMODE.AUTH_WINDOWS_MIXED == GalaxySecurityAuthenticateMode ||
                            EAUTHMODE.AUTH_WINDOWS_GROUP == GalaxySecurityAuthenticateMode)
                        {
                            if (!(txtbUser.Text.Contains(@"\")))
                            {
                                if (txtbDomain.Text != string.Empty)
                                {
                                    strAuthuser = txtbDomain.Text + @"\" + txtbUser.Text;
                                }
                            }
                        }
                        userToken = UserAuthenticator.ChangeLogin(string.Empty, string.Empty, strAuthuser, txtbPassword.Text, null, null, out authMethod, out message);
                    }
                    

                    // A null token is the only failure test, whether the log-on was refused, the
                    // credential lookup failed or the lookup threw.
                    if (userToken == null)
                    {
                        MessageUtil.DisplayErrorDialog(StringUtil.GetErrorMessage("ACK_Login_Fail"));
                        MessageUtil.LogWarningMessage(StringUtil.GetErrorMessage("ACK_Login_Fail"));
                        txtbPassword.Text = string.Empty;
                        txtbPassword.Focus();
                        // Keeps the dialog open: the OK button's close is cancelled.
                        m_bDialogOpen = true;
                    }
                    else
                    {
                        // Only a successful log-on stores the comment, so after a failure or
                        // Cancel Comment still returns its earlier value.
                        m_strComment = txtbComment.Text;
                        if (IsSmartCardConfigured)
                        {
                            // An enabled domain box or no readers found means the password layout
                            // was shown, even though smart card stayed configured, so the typed
                            // user name is kept.
                            if (txtbDomain.Enabled || m_nReadersCount == 0)
                            {
                                // In certificate layout m_strUserName keeps the selected combo
                                // entry set by combUserList_SelectedIndexChanged.
                                m_strUserName = txtbUser.Text;
                            }
                            m_strDomainName = txtbDomain.Text;
                            bResult = false;
                            if (m_SmartCardWrapper != null)
                            {
                                // The release state goes to the wrapper before the dialog closes;
                                // a false result is only logged and the close goes on.
                                bResult = m_SmartCardWrapper.ChangeSmartCardEventHandelState(Handle, m_ReleaseWindow);
                                if (bResult == false)
                                {
                                    MessageUtil.LogWarningMessage("Change Smart Card Event Handle for Unregistering Error");
                                }
                            }
                        }
                        else
                        {
                            if (strAuthuser != string.Empty && strAuthuser.Contains(@"\"))
                            {
                                string[] strUser = strAuthuser.Split(new char[] { '\\' });
                                if (strUser.Length == 2)
                                {
                                    m_strDomainName = strUser[0];
                                    m_strUserName = strUser[1];
                                }
                            }
                            else
                            {
                                m_strDomainName = txtbDomain.Text;
                                m_strUserName = txtbUser.Text;
                            }
                        }
                        m_bDialogOpen = false;
                        DialogResult = System.Windows.Forms.DialogResult.OK;  
                    }
                }
                else
                {
                    txtbPassword.Focus();
                    m_bDialogOpen = true;
                }
            }
            catch (Exception ex)
            {
                MessageUtil.LogErrorMessage("btnOK_Click of ACK Signature Dialog. Error: " + ex.ToString());
                // Any exception closes the dialog as cancelled: only an OK close is blocked.
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Releases the smart-card registration before closing; if that throws, the method
            // returns without setting DialogResult itself, though the designer already gives this
            // button a Cancel result.
            if (IsSmartCardConfigured)
            {
                try
                {
                    bool bResult = false;
                    if (m_SmartCardWrapper != null)
                    {
                        bResult = m_SmartCardWrapper.ChangeSmartCardEventHandelState(Handle, m_ReleaseWindow);
                        if (bResult == false)
                        {
                            MessageUtil.LogWarningMessage("Change Smart Card Event Handle for Unregistering Error");
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageUtil.LogErrorMessage("btnCancel_Click of ACK Signature Dialog. Error:" + ex.ToString() );
                    return; 
                }            
            }
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Method to Get the Smart Card Details. Whenever a certificate is inserted or removed the details are updated on the combo box
        /// </summary>
        private void GetSmartCardDetails()
        {
            // Re-counts the readers, updates m_nReadersCount and appends every certificate to the
            // combo; exceptions are only logged, so the list can stay partly filled.
            try
            {
                string errorMessage = string.Empty;
                int iReaderCount = 0;
                if (m_CertificateArray != null)
                {
                    m_CertificateArray = null;
                }
                if (m_SmartCardWrapper != null)
                {
                    if (m_SmartCardWrapper.CheckConnectedSmartCardReaders(out iReaderCount, out errorMessage))
                    {
                        m_nReadersCount = iReaderCount;
                        if (iReaderCount > 0)
                        {
                            bool bResult = m_SmartCardWrapper.GetAllCertificates(out m_CertificateArray, out errorMessage);
                            if (bResult)
                            {
                                if (m_CertificateArray != null)
                                {
                                    foreach (string usercertificate in m_CertificateArray)
                                    {
                                        combUserList.Items.Add(usercertificate);
                                    }
                                    if (combUserList.Items.Count > 1)
                                    {
                                        // Sorts the combo's own item collection in place through
                                        // an ArrayList wrapper, using the default comparer.
                                        ArrayList arrayList = ArrayList.Adapter(combUserList.Items);
                                        arrayList.Sort();
                                    }
                                    if (combUserList.Items.Count > 0)
                                    {
                                        // Selecting index 0 raises SelectedIndexChanged, which
                                        // copies the first entry into m_strUserName, so OK has a
                                        // user even if the operator picks nothing.
                                        combUserList.SelectedIndex = 0;
                                        m_comboIndex = 0;
                                    }
                                }
                                else
                                {
                                    MessageUtil.LogWarningMessage(errorMessage);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A failed reader check shows an error but leaves m_nReadersCount as it
                        // was.
                        MessageUtil.DisplayErrorDialog(StringUtil.GetErrorMessage("ACK_No_Smart_Card_Readers"));
                        MessageUtil.LogWarningMessage(StringUtil.GetErrorMessage("ACK_No_Smart_Card_Readers"));
                    }
                }
            }
            catch (Exception e)
            {
                MessageUtil.LogErrorMessage("GetSmartCardDetails error: " + e.ToString());
            }
        }

        private void combUserList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps m_strUserName equal to the selected certificate entry, which btnOK_Click
            // splits for the credential lookup; the count guard skips events raised while the list
            // is empty.
            if (combUserList.Items.Count > 0)
            {
                m_strUserName = combUserList.SelectedItem.ToString();
                m_comboIndex = (ushort)combUserList.SelectedIndex;
            }
        }

        private void AckSignedCommentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The OK button is set in the designer to return DialogResult.OK, so the form tries to
            // close on every OK click: .NET after btnOK_Click, Mono before it (its DialogResult
            // setter closes a modal form at once, and the button sets it before raising Click).
            // A true m_bDialogOpen (at first, and after a failed validation or login) cancels that
            // close so the operator can try again; it is reset straight away, and a successful
            // log-on leaves it false and closes again. Other closes (Cancel, the close box, the
            // error path) go through.
            e.Cancel = m_bDialogOpen && DialogResult == System.Windows.Forms.DialogResult.OK;
            m_bDialogOpen = false;
        }

        private void AckSignedCommentForm_Shown(object sender, EventArgs e)
        {
            // Fills the certificate list once the window is shown, then preselects the entry whose
            // domain and user match the logged-in user, compared case-insensitively.
            if (IsSmartCardConfigured)
            {
                if (!txtbDomain.Enabled && m_nReadersCount > 0)
                {
                    GetSmartCardDetails();
                    if (LoggedUserName != string.Empty && DomainName != string.Empty)
                    {
                        if (combUserList.Items.Count > 0)
                        {
                            StringComparer strCompare = StringComparer.OrdinalIgnoreCase;
                            int index = -1;
                            bool bFound = false;
                            // index counts the entries passed so far: with the match at position 2
                            // it rises to 1 over the first two entries and to 2 on the match;
                            // entries without exactly one backslash are counted but never match.
                            foreach (string comboEntry in combUserList.Items)
                            {
                                string[] strArraySplit = comboEntry.Split(new char[] { '\\' });
                                if (strArraySplit.Length == 2)
                                {
                                    if ((0 == strCompare.Compare(DomainName, strArraySplit[0])) &&
                                        (0 == strCompare.Compare(LoggedUserName, strArraySplit[1])))
                                    {
                                        index++;
                                        bFound = true;
                                        break;
                                    }
                                }
                                index++;
                            }
                            // With no match, the first entry selected by GetSmartCardDetails stays
                            // selected.
                            if (bFound && -1 != index)
                            {
                                combUserList.SelectedIndex = index;
                            }
                        }
                    }
                }               
            }
        }

        private void txtbUser_TextChanged(object sender, EventArgs e)
        {
            // In password mode a backslash means a domain is typed with the name: mixed and group
            // modes accept it and lock the domain box, while other modes show an error but keep
            // the text. Without a backslash the box is unlocked unless the mode is windows-user.
            if (!IsSmartCardConfigured)
            {
                string strUserName = txtbUser.Text;
                if (strUserName.Contains("\\"))
                {
                    if (EAUTHMODE.AUTH_WINDOWS_MIXED == GalaxySecurityAuthenticateMode ||
                        EAUTHMODE.AUTH_WINDOWS_GROUP == GalaxySecurityAuthenticateMode)
                    {
                        txtbDomain.Enabled = false;
                    }
                    else
                    {
                        MessageUtil.DisplayErrorDialog("Invalid character in configured authentication mode");
                        txtbUser.Focus();
                    }                   
                }
                else
                {
                    if(EAUTHMODE.AUTH_WINDOWS_USER != GalaxySecurityAuthenticateMode)
                    {
                        txtbDomain.Enabled = true;
                    }
                }    
            }
        }

        #region DeviceNotification

        private void RegisterWindowMessage()
        {
            try
            {
                // A 0 id is treated as failure and only logged; otherwise the form handle and the
                // register state go to the wrapper so it can post that message to this form. The
                // form opens whatever happens here.
                m_SmartCardRegMessageId = Win32.RegisterWindowMessage("Smartcard.Insert.Or.Remove");
                if (m_SmartCardRegMessageId == 0)
                {
                    MessageUtil.LogWarningMessage("Unable to Register Smart Card Window Message");
                }
                else
                {
                    try
                    {
                        IntPtr intPtrFormhandle = IntPtr.Zero;
                        intPtrFormhandle = Handle;
                        bool bResult = false;
                        bResult = m_SmartCardWrapper.ChangeSmartCardEventHandelState(intPtrFormhandle, m_RegisterWindow);
                        if (bResult == false)
                        {
                            MessageUtil.LogWarningMessage("Change Smart Card Event Handle State Error");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageUtil.LogWarningMessage(ex.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                MessageUtil.LogWarningMessage(e.ToString());
            }
        }

        /// <summary>
        /// Event Handler to Handle all Events posted
        /// from WinProc through WndProc
        /// </summary>
        /// <param name="m">Message Object</param>
        protected override void WndProc(ref Message m)
        {
            // Only the registered message is handled: LParam chooses the action and WParam points
            // to a string naming the certificate. Every message, handled or not, still goes to
            // base.WndProc.
            if (m.Msg == (int)m_SmartCardRegMessageId)
            {
                switch ((int)m.LParam)
                {
                    // Case 0 removes the entry matching that string case-insensitively; the break
                    // right after Remove ends the loop before the changed collection is enumerated
                    // again.
                    case 0:
                        {
                            StringComparer compareSmartCard = StringComparer.OrdinalIgnoreCase;
                            string removedCertificate = Marshal.PtrToStringAuto(m.WParam);

                            foreach (string userCertificate in combUserList.Items)
                            {
                                if (compareSmartCard.Compare(removedCertificate, userCertificate) == 0)
                                {
                                    combUserList.Enabled = false;
                                    combUserList.Items.Remove(userCertificate);
                                    combUserList.Invalidate();
                                    combUserList.Enabled = true;
                                    break;
                                }
                            }
                        }
                        break;
                    // Case 1 appends the named entry unsorted and selects the first item, which
                    // updates m_strUserName through SelectedIndexChanged.
                    case 1:
                        {
                            string strSmartCardFriendlyName = Marshal.PtrToStringAuto(m.WParam);
                            combUserList.Items.Add(strSmartCardFriendlyName);
                            if (combUserList.Items.Count > 0)
                            {
                                combUserList.SelectedIndex = 0;
                                m_comboIndex = 0;
                            }
                        }
                        break;
                    // Case 2 empties the list, so ValidateControlsData refuses OK in certificate
                    // layout until an entry is added again.
                    case 2:
                        combUserList.Items.Clear();
                        break;
                    default:
                        break;
                }
            }
            base.WndProc(ref m);
        }

        #endregion

        #endregion

        internal void UpdateComment(string comment)
        {
            // Unlike the Comment setter this leaves the box editable; the stored comment is only
            // taken from the box when OK succeeds.
            this.txtbComment.Text = comment;
            this.txtbComment.Enabled = true;
        }
    }
}
