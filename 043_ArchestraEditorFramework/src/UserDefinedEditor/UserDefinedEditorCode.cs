/*
 * Builds an editor form that configures either an analog or a discrete attribute, with one set of
 * collapsible option panels for each kind. The constructor loads the attribute type icons from an
 * embedded image strip and resets the collapse flag and chevron of every section. It starts in the
 * analog layout by overlaying the discrete panel on the analog one and shrinking the shared panel.
 * It then runs each collapse click handler once with null arguments, only after that state is set.
 * Dispose marks the editor as being disposed before it releases its components.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ArchestraEditorFramework;
using System.Resources;
using System.Reflection;
using UserDefinedEditor;
using ArchestraEditorInterop;

namespace UserDefinedEditor
{
	public abstract partial class UserDefinedEditor : aaBaseEditorForm
	{
		private string	strOldAttributeName = "";
		/// <summary>
		/// The constructor copies these two defaults into the last-used analog and discrete
		/// attribute names.
		/// </summary>
		private string strDefaultAnalogAttrName = "Analog_000";
		private string strDefaultDiscreteAttrName = "Discrete_000";
		private string	strAccessInput = "Input";
		private string	strAccessInputOutput = "InputOutput";
		private string	strAccessOutput = "Output";
		private string m_lastAttributeName = "";
		private Int32 m_lastType = -1;
		private Int32 m_lastAccessMode = Convert.ToInt32(eAccessMode.eAccessUnknown);

		public UserDefinedEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			CaptionPanel.Width = Width;

			//load icons
			Assembly a = Assembly.GetAssembly(this.GetType());
			Stream stream = null;
				
			// If no resource has this name the stream is null, and the image list gets none of
			// these icons.
			stream = a.GetManifestResourceStream("UserDefinedEditor.attributetypes_filmstrip_32x16.png");
			if ( stream != null ) 
			{
				imageListIcons.Images.AddStrip( new Bitmap(stream) );
				stream.Close();
			}

			//the alarm controls are collapsible
			bHideLevelAlarms = false;
			bHideROCAlarms = false;
			bHideTDAlarms = false;
			bHideScaling = false;
			bHideHistory = false;
			bHideAnalogBadAlarm = false;
			bHideAnalogStat = false;

			//set chevrons for analog attribute configuration section elements
			btnCollapseLA.Image = pictChevronUp.Image;
			btnCollapseROCA.Image = pictChevronUp.Image;
			btnCollapseTDA.Image = pictChevronUp.Image;
			btnCollapseScaling.Image = pictChevronUp.Image;
			btnCollapseHistory.Image = pictChevronUp.Image;
			btnCollapseAnalogBadAlarm.Image = pictChevronUp.Image;
			btnCollapseAnalogStat.Image = pictChevronUp.Image;

				//the alarm controls are collapsible
			bHideBoolLabels = false;
			bHideBoolHistory = false;
			bHideBoolStateAlarm = false;
			bHideBoolBadAlarm = false;
			bHideBoolStat = false;

			btnCollapseBoolLabels.Image = pictChevronUp.Image;
			btnCollapseBoolHistory.Image = pictChevronUp.Image;
			btnCollapseBoolStateAlarm.Image = pictChevronUp.Image;
			btnCollapseBoolBadAlarm.Image = pictChevronUp.Image;
			btnCollapseBoolStat.Image = pictChevronUp.Image;

			//Default to analog settings panels
			bLastSelectionIsDiscrete = false;
			panelOptionalAnalog.Visible = true;
			panelOptionalBool.Visible = false;
			// The discrete panel takes the analog panel's position, so only one of the pair fills
			// that space at a time.
			panelBool2.Top = panelAnalog2.Top;
			panelBool2.Visible = false;
			panelAnalog2.Visible = true;

			//adjust positions of the analog and discrete panels
			commonConfigPanel.Height -= panelBool2.Height; 
			panelOptionalAnalog.Top -= panelBool2.Height;
			panelOptionalBool.Top = panelOptionalAnalog.Top;

			// Initialize analog and discrete attribute name
			strLastAnalogAttrName = strDefaultAnalogAttrName;
			strLastDiscreteAttrName = strDefaultDiscreteAttrName;

			//force the configuration button panel to be collapsed on startup
			btnCollapseScaling_Click(null, null);
			
			btnCollapseHistory_Click(null, null);

			btnCollapseLA_Click(null, null);
           
			btnCollapseROCA_Click(null, null);
           
			btnCollapseTDA_Click(null, null);

			btnCollapseAnalogBadAlarm_Click(null, null);

			btnCollapseAnalogStat_Click(null, null);

			//force the configuration button panel to be collapsed on startup
			btnCollapseBoolLabels_Click(null, null);
			
			btnCollapseBoolHistory_Click(null, null);

			btnCollapseBoolStateAlarm_Click(null, null);

			btnCollapseBoolBadAlarm_Click(null, null);

			btnCollapseBoolStat_Click(null, null);
		}

		//
		//	DISPOSE
		//
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The flag is set before the components are disposed. base.Dispose runs whether
				// disposing is true or false.
				m_bEditorIsBeingDisposed = true;

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
