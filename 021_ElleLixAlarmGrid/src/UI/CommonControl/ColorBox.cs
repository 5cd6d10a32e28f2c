/*
 * Shows a framed color swatch whose inner panel's background holds the chosen color. Clicking any
 * part opens a color dialog seeded with that color and writes the result back, and hovering tints
 * the frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleLix.AlarmGrid.UI.CommonControl
{
    /// <summary>
    /// a custom color selector control
    /// </summary>
    internal class ColorBox : UserControl
    {
        private IContainer components;
        private Panel pnlOuterBox;
        private Panel pnlInnerBox;
        private PictureBox pbBox;

        public ColorBox()
        {
            InitializeComponent();
        }
        private void pnlInnerBox_MouseEnter(object sender, EventArgs e)
        {
            // The frame takes this tint while the pointer is over the swatch. Moving between the
            // nested parts fires leave and then enter, so the tint comes back.
            Color hoverColor = Color.FromArgb(173, 173, 209);
            pnlOuterBox.BackColor = hoverColor;
        }

        private void pnlInnerBox_MouseLeave(object sender, EventArgs e)
        {
            pnlOuterBox.BackColor =  Color.White;
        }

        private void pnlOuterBox_Click(object sender, EventArgs e)
        {
            ColorDialog _colorDlg = new ColorDialog();
            // Seeding the dialog makes it open on the current swatch color.
            _colorDlg.Color = this.pnlInnerBox.BackColor;
            _colorDlg.ShowDialog(this);
            Color _selectedColor = _colorDlg.Color;
            this.pnlInnerBox.BackColor = _selectedColor;
        }
        /// <summary>
        /// Gets or sets the background color of the control
        /// </summary>
        public Color BackColor
        {
            // Refers to the inner swatch, so callers get the picked color rather than the
            // control's own background.
            get { return this.pnlInnerBox.BackColor; }
            set { this.pnlInnerBox.BackColor = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlOuterBox = new Panel();
            this.pnlInnerBox = new Panel();
            this.pbBox = new PictureBox();
            this.pnlOuterBox.SuspendLayout();
            this.pnlInnerBox.SuspendLayout();
            ((ISupportInitialize)this.pbBox).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOuterBox
            // 
            this.pnlOuterBox.BackColor = Color.White;
            this.pnlOuterBox.BorderStyle = BorderStyle.FixedSingle;
            this.pnlOuterBox.Controls.Add(this.pnlInnerBox);
            this.pnlOuterBox.Location = new Point(1, 1);
            this.pnlOuterBox.Name = "pnlOuterBox";
            this.pnlOuterBox.Size = new Size(28, 28);
            this.pnlOuterBox.TabIndex = 2;
            this.pnlOuterBox.MouseLeave += new EventHandler(this.pnlInnerBox_MouseLeave);
            this.pnlOuterBox.Click += new EventHandler(this.pnlOuterBox_Click);
            this.pnlOuterBox.MouseEnter += new EventHandler(this.pnlInnerBox_MouseEnter);
            // 
            // pnlInnerBox
            // 
            this.pnlInnerBox.BackColor = Color.Black;
            this.pnlInnerBox.Controls.Add(this.pbBox);
            this.pnlInnerBox.Location = new Point(2, 2);
            this.pnlInnerBox.Name = "pnlInnerBox";
            this.pnlInnerBox.Size = new Size(22, 22);
            this.pnlInnerBox.TabIndex = 2;
            this.pnlInnerBox.MouseLeave += new EventHandler(this.pnlInnerBox_MouseLeave);
            this.pnlInnerBox.Click += new EventHandler(this.pnlOuterBox_Click);
            this.pnlInnerBox.MouseEnter += new EventHandler(this.pnlInnerBox_MouseEnter);
            // 
            // pbBox
            // 
            this.pbBox.Image = ElleLix.AlarmGrid.Properties.Resources.ColorBox;
            this.pbBox.Location = new Point(14, 16);
            this.pbBox.Name = "pbBox";
            this.pbBox.Size = new Size(8, 6);
            this.pbBox.TabIndex = 3;
            this.pbBox.TabStop = false;
            this.pbBox.MouseLeave += new EventHandler(this.pnlInnerBox_MouseLeave);
            this.pbBox.Click += new EventHandler(this.pnlOuterBox_Click);
            this.pbBox.MouseEnter += new EventHandler(this.pnlInnerBox_MouseEnter);
            // 
            // ColorBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlOuterBox);
            this.Name = "ColorBox";
            this.Size = new Size(30, 30);
            this.pnlOuterBox.ResumeLayout(false);
            this.pnlInnerBox.ResumeLayout(false);
            ((ISupportInitialize)this.pbBox).EndInit();
            this.ResumeLayout(false);
        }
    }
}
