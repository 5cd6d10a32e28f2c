using System;
using System.Windows;

namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// Abstracts a modal window so view models can open dialogs without referencing a concrete
    /// window type.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Shows a new modal dialog
        /// </summary>
        /// <param name="owner">The owner of the modal dialog</param>
        Nullable<Boolean> ShowDialog(Window owner = null);

        /// <summary>
        /// The ViewModel associated to this window.
        /// </summary>
        object ViewModel { get; set; }
    }
}
