
/*
 * A view model over a graphic that also exposes the source and target plug-ins.
 */
namespace melretro.GBI.Common.Interfaces
{
    public interface IGraphicViewModel : MVVMHelper.Interfaces.IViewModelGeneric<IGalaxyGraphic>
    {
        ITarget Target { get; }
        ISource Source { get; }
    }
}
