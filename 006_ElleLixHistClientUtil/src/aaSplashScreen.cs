using System;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleLix.HistClient.Util {
    /// <summary>
    /// A splash form that runs on its own STA thread. It fades in on a 100 ms timer and fades out
    /// after CloseForm, then closes itself.
    /// </summary>
    public class aaSplashScreen : System.Windows.Forms.Form
	{
        static aaLocalizer s_localizer=aaLocalizer.GetLocalizer("ElleLix.HistClient.Util.Localization");

        private int m_iActualTicks;

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblStatus;
        private System.ComponentModel.IContainer components;

        static aaSplashScreen ms_frmSplash=null;
        static Thread ms_oThread = null;

        static Image s_Image;
        static string ms_sStatus;

        const int TIMER_INTERVAL = 100;
        const string REG_KEY_INITIALIZATION = "Initialization";
        const string REGVALUE_PB_MILISECOND_INCREMENT = "Increment";
        const string REGVALUE_PB_PERCENTS = "Percents";
		
		public aaSplashScreen()
		{
            // Must run before InitializeComponent so that resources are loaded for the user's
            // regional culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture=System.Threading.Thread.CurrentThread.CurrentCulture;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		public void Start(Image image)
		{
			if (image==null) 
			{
				throw new ArgumentNullException("image");
			}
            this.BackgroundImage = image;
			this.ClientSize=image.Size;
            // Starts fully transparent. The timer raises Opacity on each tick.
            this.Opacity=0;
			
			this.timer1.Interval=TIMER_INTERVAL;
			this.timer1.Start();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaSplashScreen));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.DoubleClick += new System.EventHandler(this.SplashScreen_DoubleClick);
            // 
            // aaSplashScreen
            // 
            this.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "aaSplashScreen";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            this.DoubleClick += new System.EventHandler(this.SplashScreen_DoubleClick);
            this.ResumeLayout(false);
		}
		#endregion

		public static void ShowSplashScreen(Image image)
		{
			// Make sure it's only launched once.
			if (ms_frmSplash!=null) 
			{
				return;
			}
            s_Image=image;

			// Launch the splash screen in a separate thread so that 
			// it can receive messages to repaint itself.
			
            ms_oThread = new Thread(new ThreadStart(ShowForm));

			// A background thread does not keep the process alive after the main UI exits.
			ms_oThread.IsBackground = true;

			// Windows Forms needs an STA thread, and the apartment state can only be set before
			// Start.
			ms_oThread.SetApartmentState(ApartmentState.STA);
			ms_oThread.Start();
			// Wait for the thread's form, so that a CloseForm from now on finds it.
			SpinWait.SpinUntil(() => ms_frmSplash != null || !ms_oThread.IsAlive);
		}

		public static aaSplashScreen SplashForm 
		{
			get {return ms_frmSplash;}
		}

		private static void ShowForm()
		{
			aaSplashScreen form = ms_frmSplash = new aaSplashScreen();
            form.Start(s_Image);
			Application.Run(form);
		}

		public static void CloseForm()
		{
			// Negating the increment makes the next ticks fade the form out. The form's own timer
			// closes it once opacity reaches 0.
			if (ms_frmSplash!=null && !ms_frmSplash.IsDisposed) 
			{
				// Make it start going away.
                ms_frmSplash.m_dblOpacityIncrement = - ms_frmSplash.m_dblOpacityDecrement;
			}				
			// Clearing the statics at once lets ShowSplashScreen start a new splash while the old
			// one is still fading.
			ms_oThread=null;  // we don't need these any more.
			ms_frmSplash=null;
		}

		public static void SetStatus(string newStatus) 
		{
			SetStatus(newStatus, true);
		}

		public static void SetStatus(string newStatus, bool setReference)
		{
			// Only stores the text. The timer copies it into the label on the form's own thread,
			// so callers never touch the control directly.
			ms_sStatus = newStatus;
		}

		public static void SetReferencePoint()
		{
		}

		/// <summary>
		/// With a step of 1, fading in or out finishes in a single tick.
		/// </summary>
		private double m_dblOpacityIncrement = 1;
        double m_dblOpacityDecrement = 1;

		DateTime m_dtStart = new DateTime();

		ArrayList m_alActualTimes = new ArrayList();


        private double ElapsedMilliSeconds()
        {
            return (DateTime.Now-m_dtStart).TotalMilliseconds;
        }

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (this.lblStatus.Text != ms_sStatus) 
			{
				lblStatus.Text = ms_sStatus;
			}
            if (m_dblOpacityIncrement>0) 
			{
				m_iActualTicks ++;
                // Make it visible.
                if (this.Opacity<1) 
				{
                    this.Opacity += m_dblOpacityIncrement;
                } 
				else 
				{
                    // Once fully visible, the splash thread yields to the application's startup
                    // work. The tick runs on that thread; CloseForm may have cleared ms_oThread.
                    Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
                }
            } 
			else 
			{
				// Make it disappear.
                if (Opacity>0) 
				{
					this.Opacity += m_dblOpacityIncrement;
                } 
				else 
				{
					// Close the form.
                    this.Close();
                }
            }
		}

        private void SplashScreen_DoubleClick(object sender, EventArgs e)
        {
            CloseForm();
        }

	}
}
