#region Using directive


using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Drawing.Drawing2D;

#endregion

namespace ElleLix.HistClient.Util
{
/// <summary>
/// This class provides a convenient wrapping of the Windows container Panel class. The primary
/// function served by this class is to take relevant context during painting of gradients so that
/// the colors are properly coordinated with the parent form. The Windows class was chosen due to
/// its fine grained themeing and autosize support.
/// </summary>
public class aaThemedPanel : Panel
{
private System.ComponentModel.Container components;
private Color m_backEndColor;
private LinearGradientMode m_linearGradientMode;
private bool m_bSizeToChildren;


#region aaThemedPanel constructor
/// <summary>
/// This is the one and only constructor
/// </summary>
public aaThemedPanel()
{
InitializeComponent();
// With AllPaintingInWmPaint set, the background comes from OnPaintBackground during WM_PAINT.
// Double buffering keeps the gradient from flickering.
SetStyle(ControlStyles.UserPaint | 
ControlStyles.SupportsTransparentBackColor |
ControlStyles.AllPaintingInWmPaint |
ControlStyles.DoubleBuffer, true);

m_linearGradientMode = LinearGradientMode.Vertical;
// The gradient runs from the theme Sheet colour to the DesignSurface colour. These are read once,
// here.
this.BackColor = ElleLix.HistClient.Util.aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Sheet);
BackEndColor = ElleLix.HistClient.Util.aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.DesignSurface);

SizeToChildren = false;
}
#endregion
#region Dispose
/// <summary>
/// Dispose of resources that are being used
/// </summary>
/// <param name="disposing">Determines whether or not to disable resources being used</param>
protected override void Dispose( bool disposing )
{
if( disposing )
{
if( components != null )
{
components.Dispose();
}
}
base.Dispose( disposing );
}
#endregion
#region Windows Form Designer generated code
/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
this.SystemColorsChanged+=new EventHandler(aaThemedPanel_SystemColorsChanged);
}
#endregion



//--------------------------------------------------------------------
// Gradient public properties
//--------------------------------------------------------------------
#region BackEndColor (property)
/// <summary>
/// This property allows consumers to set the opposing back color that is used when
/// painting in a gradient
/// </summary>
public Color BackEndColor
{
get
{ 
return m_backEndColor;
}
set
{
m_backEndColor = value;
}
}
#endregion
#region LinearGradientMode
/// <summary>
/// This property allows consumers to set the gradient mode that is used when painting
/// </summary>
/// <value>Default value - LinearGradientMode.Vertical</value>
public LinearGradientMode LinearGradientMode
{
get
{
return m_linearGradientMode;
}
set
{
m_linearGradientMode = value;
}
}
#endregion
#region SizeToChildren
/// <summary>
/// This property determines whether or not to resize the painted area to stretch with its
/// child controls as the control is resized. This feature helps create the effect that the 
/// background color stays constant with controls contained within it.
/// </summary>
/// <value>Default value - false</value>
public bool SizeToChildren
{
get
{
return m_bSizeToChildren;
}
set
{
m_bSizeToChildren = value;
}
}
#endregion


//--------------------------------------------------------------------
// overridden methods
//--------------------------------------------------------------------
#region OnParentChanged Method
/// <summary>
/// This method is overridden to help ensure that the window hierarchy is properly contructed.
/// Parent windows are a critical part of windows message pumping and are used to test for common 
/// window routing operations, such as what window has focus.
/// </summary>
/// <param name="e"></param>
[UIPermission(SecurityAction.Assert, Unrestricted = true), 
PermissionSet(SecurityAction.Demand, Name = "Execution")]
protected override void OnParentChanged( EventArgs e )
{
if (this.Parent != null)
{
this.CreateParams.Parent = this.Parent.Handle;
// Every parent change destroys and recreates the window handle.
this.RecreateHandle();
}
base.OnParentChanged( e );
}
#endregion
#region OnPaintBackground Method
/// <summary>
/// This method overrides the standard background painting routine
/// </summary>
/// <param name="e">Standard paint arguments</param>
protected override void OnPaintBackground( PaintEventArgs e )
{
if (null != e)
{
int width = this.Width;
// The painted width reaches the rightmost visible child plus a 6 px margin. Children ending at 100
// and 240 give 246. With no visible children the width is 0, and only the full-size desktop
// gradient painted first shows.
if (SizeToChildren)
{
width = 0;
// in this case the 'background' will fill as much as the child controls
foreach (Control ctl in this.Controls)
{
if (ctl.Visible)
{
width = Math.Max(ctl.Right + 6, width);
}
}
// first paint the desktop 
ElleLix.HistClient.Util.aaThemeUtilities.FillRectangle(
e.Graphics, 
new Rectangle(0, 0, this.Width, this.Height), 
ElleLix.HistClient.Util.aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Desktop), 
ElleLix.HistClient.Util.aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Desktop2), 
LinearGradientMode.Horizontal);
}

// paint the background of the control
if (this.BackColor != BackEndColor)
{
// When both colours are equal the panel background is filled with the solid BackColor instead,
// and the base background painting is not called.
ElleLix.HistClient.Util.aaThemeUtilities.FillRectangle(
e.Graphics, 
new Rectangle(0, 0, width, this.Height), 
this.BackColor,
BackEndColor,
LinearGradientMode);
}
else
{
using (SolidBrush brush = new SolidBrush(this.BackColor))
{
e.Graphics.FillRectangle(brush, new Rectangle(0, 0, width, this.Height));
}
}
}
}
#endregion
private void aaThemedPanel_SystemColorsChanged(object sender, EventArgs e)
{
// Refresh repaints at once. The desktop colours are re-read on paint, while BackColor and
// BackEndColor keep their values.
this.Refresh();
}
}
}
