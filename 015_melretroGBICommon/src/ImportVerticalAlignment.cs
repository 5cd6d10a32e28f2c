/*
 * Lists the vertical placements a user can pick for an imported graphic, each tied to a localized
 * display label through its description attribute.
 */
using System.Windows;
using MVVMHelper;
using melretro.GBI.Common.Localization;

namespace melretro.GBI.Common
{
    public enum ImportVerticalAlignment
    {
        /// <summary>
        /// Automatic is value zero, so it is this enum's default.
        /// </summary>
        [LocalizableDescription("lblAutomatic", typeof(Resources))]
        Automatic,
        [LocalizableDescription("lblTop", typeof(Resources))]
        Top,
        [LocalizableDescription("lblCenter", typeof(Resources))]
        Middle,
        [LocalizableDescription("lblBottom", typeof(Resources))]
        Bottom,
        [LocalizableDescription("lblStretch", typeof(Resources))]
        Stretch
    }
}
