/*
 * Mutable accumulator for a rotation angle, a translation and two flip flags; Append composes
 * another transformation into this one.
 */
using System.Drawing;

namespace melretro.ArchestrAPlugIn
{
  public class TransformationInfo
  {
    public TransformationInfo()
    {
    }

    public double Angle { get => _angle; set => _angle = value; }
    public PointF Translation { get => _translation; set => _translation = value; }
    public bool FlipHorizontal { get => _flipHorizontal; set => _flipHorizontal = value; }
    public bool FlipVertical { get => _flipVertical; set => _flipVertical = value; }

    public void Append(TransformationInfo info)
    {
      // Angles and offsets add, and flips toggle with XOR, so appending a horizontal flip to one
      // already flipped gives no flip.
      Angle += info.Angle;
      Translation = new PointF(Translation.X + info.Translation.X, Translation.Y + info.Translation.Y);
      FlipHorizontal ^= info.FlipHorizontal;
      FlipVertical ^= info.FlipVertical;
    }

    private double _angle;
    private PointF _translation;
    private bool _flipHorizontal;
    private bool _flipVertical;
  }
}
