using System;
using System.Drawing;
using System.Windows.Input;
using System.Windows.Media;

// The product reaches this library under two names: the global namespace MVVMHelper (file-level
// usings) and melretro.MVVMHelper (usings and qualified names written inside namespace melretro.*).
// The types live in melretro.MVVMHelper; the global namespace reaches the same ones here.
namespace MVVMHelper
{
    public class ViewModelGeneric<T> : melretro.MVVMHelper.ViewModelGeneric<T>
    {
        public ViewModelGeneric()
        {
        }

        public ViewModelGeneric(T model) : base(model)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableDescriptionAttribute : melretro.MVVMHelper.LocalizableDescriptionAttribute
    {
        public LocalizableDescriptionAttribute(string resourceKey, Type resourceType) : base(resourceKey, resourceType)
        {
        }
    }

    public class TaskExecutorBaseClass : melretro.MVVMHelper.TaskExecutorBaseClass
    {
    }

    public static class ImageExtension
    {
        public static ImageSource ToImageSource(this Bitmap bitmap) => melretro.MVVMHelper.ImageExtension.ToImageSource(bitmap);
    }
}

namespace MVVMHelper.Commands
{
    public static class CommandRefresh
    {
        /// <summary>Has WPF ask every command again whether it can execute (after work that changed the state they test).</summary>
        public static void Refresh() => CommandManager.InvalidateRequerySuggested();
    }
}
