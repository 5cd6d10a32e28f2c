/*
 * Extends a dynamic attribute list so that, while one editable row's value column is being edited,
 * a browse button sits over the right end of that column's edit box. StartEdit places and shows
 * the button and hooks the edit box's VisibleChanged event. When the edit box hides, a 200 ms
 * timer starts. Its elapsed handler then hides the button and stops the timer.
 */
using System;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace OPCClientEditor
{
	class opcAttributeList : ArchestraEditorFramework.aaDynamicAttributeList
	{
        Control editControl;
        ArchestraEditorFramework.aaButton m_browseButton;
        System.Timers.Timer timer;

		public opcAttributeList(ArchestraEditorFramework.aaButton browseButton)
		{
			m_browseButton = browseButton;
            editControl = null;
            timer = new System.Timers.Timer();
            // The elapsed handler hides a control: it runs on the list's thread.
            timer.SynchronizingObject = this;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
		}

		/// <summary>
		/// Overloaded from aaDynamicAttributeList.
		/// </summary>
		/// <param name="sText"></param>
		protected override void StartEdit(string sText)
		{
			base.StartEdit(sText);

			// only control the button when value column is in editable mode
            if (SelectedItems.Count > 0 && m_ColEdit == 1)
			{
                Control.ControlCollection ctlCollection = Controls;
                Point editOrigin = m_ptEditOrigin;

                // move the button above the edit box
                int buttonX, buttonY;

                Rectangle ctlBounds = Bounds;
                // The right edge of column 1 is the sum of the first two column widths, so the
                // button ends there; widths 100 and 150, a 20-wide button and X 0 give 231.
                buttonX = ctlBounds.X + Columns[0].Width + Columns[1].Width - m_browseButton.Width + 1;
                buttonY = ctlBounds.Y + editOrigin.Y + 2;

                // The first child control is taken as the edit box, and the button matches its
                // height.
                m_browseButton.Height = ctlCollection[0].Height;

                // The handler is attached only on the first edit, so later edits don't stack
                // handlers.
                if (editControl == null)
                {
                    editControl = ctlCollection[0]; 
                    editControl.VisibleChanged += new EventHandler(opcAttributeList_VisibleChanged);					
                }

                // only show button for single selection
                if (!ReadOnly && SelectedItems.Count == 1)
                {
                    m_browseButton.Location = new Point(buttonX, buttonY);
                    m_browseButton.Show();
                }
            }
        }

        private void opcAttributeList_VisibleChanged(object sender, EventArgs e)
        {
            if (!editControl.Visible)   
            {
                // The hide waits 200 ms, and since the elapsed handler disables the timer, it
                // fires once.
                timer.Interval = 200;
                timer.Enabled = true;
            }
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            m_browseButton.Hide();            
            timer.Enabled = false; 
        }
	}
}
