// Stand-in for Infragistics.Win (shared appearance objects and enums of Infragistics' WinForms
// controls), as far as the grid callers (021, 040) use them.
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed, Inset, Raised, Etched, Rounded1, Rounded4 }

    public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, Office2007 }

    public enum GradientStyle { Default, None, Vertical, Horizontal, ForwardDiagonal, BackwardDiagonal, Elliptical, Circular, Rectangular, VerticalBump, HorizontalBump, GlassTop37, GlassTop50 }

    public enum GradientAlignment { Default, Element, Client, Form, Container }

    public enum HAlign { Default, Left, Center, Right }

    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    /// <summary>Common base of appearance objects (colours and text layout of an element).</summary>
    public abstract partial class AppearanceBase
    {
        private Color m_backColor = Color.Empty;
        private Color m_foreColor = Color.Empty;

        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; RaiseChanged(); }
        }

        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; RaiseChanged(); }
        }

        public Color BackColor2 { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public HAlign TextHAlign { get; set; }
        public TextTrimming TextTrimming { get; set; }

        /// <summary>Changed when any colour is set, so an owner can repaint.</summary>
        public event System.EventHandler Changed;

        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = (HAlign)System.Enum.Parse(typeof(HAlign), value, true); }
        }

        internal void RaiseChanged() => Changed?.Invoke(this, System.EventArgs.Empty);
    }

    public class Appearance : AppearanceBase
    {
        public Appearance()
        {
        }

        public Appearance(string key)
        {
            Key = key;
        }

        public string Key { get; set; }
    }
}
