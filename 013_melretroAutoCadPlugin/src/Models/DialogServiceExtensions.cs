using melretro.GBI.Common.Interfaces;

namespace melretro.AutoCadPlugin.Models
{
    internal static class DialogServiceExtensions
    {
        /// <summary>
        /// Shows the dialog and hands its result back through an out parameter, so the call can
        /// run inside a dispatcher action.
        /// </summary>
        public static void ShowDialog(this IDialogService dialogService, out bool? result)
        {
            result = dialogService.ShowDialog();
        }
    }
}
