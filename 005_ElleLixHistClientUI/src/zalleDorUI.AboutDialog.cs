/*
 * Builds the About box for one of several client application types and fills it in from localized
 * strings, brand settings and the calling assembly's file. The constructor runs
 * InitializeComponent first, then uses the ApplicationType to pick a bitmap name, a program-name
 * key and a title key. It writes label and title text through the shared localizer, replacing a
 * brand token, and sets the picture from the brand helper, falling back to an embedded resource
 * for some types. The two event handlers open the patent link and the installed license PDF.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;

using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// The AboutDialog shows a summary of information about the product: Copyright, version,
    /// etc.
    /// </summary>
    public class HCAboutDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// These controls are created and laid out by InitializeComponent; the constructor later
        /// overwrites the text of the labels that carry localized or computed values.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel pnl_background;
        private System.Windows.Forms.Label lbl_copyrightlongtext;
        private System.Windows.Forms.Label lbl_builddate;
        private System.Windows.Forms.Label lbl_builddatelabel;
        private System.Windows.Forms.Label lbl_version;
        private System.Windows.Forms.Label lbl_versionlabel;
        private System.Windows.Forms.Label lbl_copyrightnotice;
        private System.Windows.Forms.Label lbl_programname;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// One localizer is shared by every instance and serves the label text, the titles and the
        /// error and warning messages in both handlers.
        /// </summary>
        private static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");
        private System.Windows.Forms.Label lbl_patentNotice;
        private System.Windows.Forms.LinkLabel linklbl_patent;
        private System.Windows.Forms.Button btn_viewLicenseAgreement;

        /// <summary>
        /// Initializes a new instance of the <see cref="HCAboutDialog"/> class.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, ControlThread=true)]
        public HCAboutDialog(ApplicationType type)
        {
            //
            // Required for Windows Form Designer support
            //
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Must run before the assignments below, because it creates the controls; since the
            // constructor sets the texts afterwards, its localized text wins over the text applied
            // from the form's resources.
            InitializeComponent();

            // Only the workbook and report cases set imageFileName, so only those types can fall
            // back to an embedded bitmap when the brand helper yields no image.
            string imageFileName = string.Empty;
            string resourceName = string.Empty;
            string titleResourceName = string.Empty;
            string programName = string.Empty;
            string aboutBitmapName = string.Empty;

            // Each case picks a bitmap file and two localizer keys; the trend application and the
            // trend control share one bitmap, and so do the query application and the query
            // control.
            switch (type)
            {
                case ApplicationType.TrendApplication:
                    aboutBitmapName = "TrendAppAboutBitmap.bmp";
                    resourceName = "About_lbl_programname_trend";
                    titleResourceName = "About_title_trend";
                    break;
                case ApplicationType.TrendControl:
                    aboutBitmapName = "TrendAppAboutBitmap.bmp";
                    resourceName = "About_lbl_programname_trend_control";
                    titleResourceName = "About_title_trend_control";
                    break;
                case ApplicationType.QueryApplication:
                    aboutBitmapName = "QueryAppAboutBitmap.bmp";
                    resourceName = "About_lbl_programname_query";
                    titleResourceName = "About_title_query";
                    break;
                case ApplicationType.QueryControl:
                    aboutBitmapName = "QueryAppAboutBitmap.bmp";
                    resourceName = "About_lbl_programname_query_control";
                    titleResourceName = "About_title_query_control";
                    break;
                case ApplicationType.WorkbookApplication:
                    imageFileName = "ElleLix.HistClient.UI.Images.WorkbookAbout.bmp";
                    aboutBitmapName = "WorkbookAbout.bmp";
                    resourceName = "About_lbl_programname_workbook";
                    titleResourceName = "About_title_workbook";
                    break;
                case ApplicationType.ReportApplication:
                    imageFileName = "ElleLix.HistClient.UI.Images.ReportAbout.bmp";
                    aboutBitmapName = "ReportAbout.bmp";
                    resourceName = "About_lbl_programname_report";
                    titleResourceName = "About_title_report";
                    break;
            }

            // initialized label properties
            this.lbl_copyrightnotice.Text = s_localizer.GetString("About_lbl_copyrightnotice");
            this.lbl_versionlabel.Text = s_localizer.GetString("About_lbl_versionlabel");
            this.lbl_builddatelabel.Text = s_localizer.GetString("About_lbl_builddatelabel");
            this.lbl_copyrightlongtext.Text = s_localizer.GetString("About_lbl_copyrightlongtext");
            this.lbl_patentNotice.Text = s_localizer.GetString("About_lbl_patentNotice");
            this.btn_viewLicenseAgreement.Text = s_localizer.GetString("About_btn_viewLicenseAgreement");
            
            // If the string for resourceName reads "Galleto Query" and the brand name is "Acme",
            // the label shows "Acme Query"; every occurrence of the token is replaced.
            programName = s_localizer.GetString(resourceName);
            // The localized strings carry the literal token "Galleto", which is replaced with the
            // current brand name.
            programName = programName.Replace("Galleto", BrandHelper.Instance.BrandName);

            this.lbl_programname.Text = programName;
            string trendTitle = s_localizer.GetString(titleResourceName);
            // The window title gets the same token replacement as the program name.
            this.Text = trendTitle.Replace("Galleto", BrandHelper.Instance.BrandName);
            
            // The brand helper is asked first; the embedded resource is read only when this leaves
            // the image null.
            this.pictureBox1.Image = BrandHelper.Instance.GetImage(aboutBitmapName);

            // if cant find then get from localize folder
            if (this.pictureBox1.Image == null && !string.IsNullOrEmpty(imageFileName))
            {
                try
                {
                    // initialized picture
                    System.IO.Stream aboutBitmapStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(imageFileName);
                    // Bitmap.FromStream throws ArgumentException when the stream is null or does
                    // not hold a valid image; the handler below reports this and leaves the
                    // picture empty.
                    this.pictureBox1.Image = (Bitmap)Bitmap.FromStream(aboutBitmapStream);
                }
                catch (System.ArgumentException e)
                {
                    aaSandBox.MessageBox(this, e.Message, s_localizer.GetString("UI_HCAbtDlg_Err"),
                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // GetCallingAssembly gives the assembly whose code called this constructor, so the
            // version and build date describe that file rather than the assembly containing this
            // dialog.
            string assemblyPath = System.Reflection.Assembly.GetCallingAssembly().Location;
            // The label joins the two values with a comma, for example "A, B", where A is the
            // GetAFVersion result and B is the file's ProductVersion, formatted with the current
            // culture.
            string versionNumber = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
                "{0}, {1}", new zalleDorGlobalFunctions().GetAFVersion(),
                FileVersionInfo.GetVersionInfo(assemblyPath).ProductVersion.ToString());

            this.lbl_version.Text = versionNumber;
            
            // The shown build date is the file system creation time of that assembly file,
            // formatted as a long date in the current culture.
            DateTime dateTime = File.GetCreationTime(assemblyPath);
            this.lbl_builddate.Text = dateTime.ToLongDateString();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only a disposing call releases the designer container; base.Dispose runs in both
            // cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Method creates and lays out all the control and form elements for the
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HCAboutDialog));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnl_background = new System.Windows.Forms.Panel();
            this.btn_viewLicenseAgreement = new System.Windows.Forms.Button();
            this.linklbl_patent = new System.Windows.Forms.LinkLabel();
            this.lbl_patentNotice = new System.Windows.Forms.Label();
            this.lbl_copyrightlongtext = new System.Windows.Forms.Label();
            this.lbl_builddate = new System.Windows.Forms.Label();
            this.lbl_builddatelabel = new System.Windows.Forms.Label();
            this.lbl_version = new System.Windows.Forms.Label();
            this.lbl_versionlabel = new System.Windows.Forms.Label();
            this.lbl_copyrightnotice = new System.Windows.Forms.Label();
            this.lbl_programname = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnl_background.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Name = "btnOk";
            // 
            // pnl_background
            // 
            this.pnl_background.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnl_background.Controls.Add(this.btn_viewLicenseAgreement);
            this.pnl_background.Controls.Add(this.linklbl_patent);
            this.pnl_background.Controls.Add(this.lbl_patentNotice);
            this.pnl_background.Controls.Add(this.lbl_copyrightlongtext);
            this.pnl_background.Controls.Add(this.lbl_builddate);
            this.pnl_background.Controls.Add(this.lbl_builddatelabel);
            this.pnl_background.Controls.Add(this.lbl_version);
            this.pnl_background.Controls.Add(this.lbl_versionlabel);
            this.pnl_background.Controls.Add(this.lbl_copyrightnotice);
            this.pnl_background.Controls.Add(this.lbl_programname);
            resources.ApplyResources(this.pnl_background, "pnl_background");
            this.pnl_background.Name = "pnl_background";
            // 
            // btn_viewLicenseAgreement
            // 
            resources.ApplyResources(this.btn_viewLicenseAgreement, "btn_viewLicenseAgreement");
            this.btn_viewLicenseAgreement.Name = "btn_viewLicenseAgreement";
            this.btn_viewLicenseAgreement.Click += new System.EventHandler(this.btn_viewLicenseAgreement_Click);
            // 
            // linklbl_patent
            // 
            resources.ApplyResources(this.linklbl_patent, "linklbl_patent");
            this.linklbl_patent.Name = "linklbl_patent";
            this.linklbl_patent.TabStop = true;
            this.linklbl_patent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklbl_patent_LinkClicked);
            // 
            // lbl_patentNotice
            // 
            resources.ApplyResources(this.lbl_patentNotice, "lbl_patentNotice");
            this.lbl_patentNotice.Name = "lbl_patentNotice";
            // 
            // lbl_copyrightlongtext
            // 
            this.lbl_copyrightlongtext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_copyrightlongtext, "lbl_copyrightlongtext");
            this.lbl_copyrightlongtext.Name = "lbl_copyrightlongtext";
            // 
            // lbl_builddate
            // 
            resources.ApplyResources(this.lbl_builddate, "lbl_builddate");
            this.lbl_builddate.Name = "lbl_builddate";
            // 
            // lbl_builddatelabel
            // 
            resources.ApplyResources(this.lbl_builddatelabel, "lbl_builddatelabel");
            this.lbl_builddatelabel.Name = "lbl_builddatelabel";
            // 
            // lbl_version
            // 
            resources.ApplyResources(this.lbl_version, "lbl_version");
            this.lbl_version.Name = "lbl_version";
            // 
            // lbl_versionlabel
            // 
            resources.ApplyResources(this.lbl_versionlabel, "lbl_versionlabel");
            this.lbl_versionlabel.Name = "lbl_versionlabel";
            // 
            // lbl_copyrightnotice
            // 
            resources.ApplyResources(this.lbl_copyrightnotice, "lbl_copyrightnotice");
            this.lbl_copyrightnotice.Name = "lbl_copyrightnotice";
            // 
            // lbl_programname
            // 
            resources.ApplyResources(this.lbl_programname, "lbl_programname");
            this.lbl_programname.Name = "lbl_programname";
            // 
            // HCAboutDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnOk;
            this.Controls.Add(this.pnl_background);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HCAboutDialog"; 
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnl_background.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


#endregion

        // Handle the LinkClicked event for the patent link.
        private void linklbl_patent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link label's own text is passed to the shell, so it must be a URL or path the
            // system can open.
            Process.Start(this.linklbl_patent.Text);
        }

        // Handle click for btn_viewLicenseAgreement.
        private void btn_viewLicenseAgreement_Click(object sender, EventArgs e)
        {
            // This is the installer component identifier that MsiMethods resolves to the folder
            // where the license file was installed.
            string eulaLCID = "{2D043347-F3B2-40F8-B9AB-BDB887F536A5}";
            MsiMethods msiMethods = new MsiMethods();

            string eulaInstalledLocation = msiMethods.GetComponentPath(eulaLCID);

            // The PDF file name is appended to the resolved folder with a backslash separator.
            string eulaPDFPath = eulaInstalledLocation + "\\EULA.pdf";
         
            try
            {
                // The PDF opens in whatever application the system associates with the file.
                System.Diagnostics.Process.Start(eulaPDFPath);
            }
            catch
            {
                // Any exception from launching, such as no PDF viewer being associated, is
                // answered with a warning box; the same localized text is also written to the log.
                aaSandBox.MessageBox(
                    this,
                    s_localizer.GetString("About_No_PDF_Reader_Warning"),
                    s_localizer.GetString("About_No_Reader_Found"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                Diagnostics.Logger.LogError(s_localizer.GetString("About_No_PDF_Reader_Warning"));
                return;
            }
        }
    }
}
