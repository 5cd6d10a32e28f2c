/*
 * Lists the ways to cut a substring, each tied to a localized label through its description
 * attribute.
 */
using MVVMHelper;
using melretro.GBI.Common.Localization;

namespace melretro.GBI.Common
{
    public enum SubstringFunction
    {
        /// <summary>
        /// Left is value zero, so it is the default, not None.
        /// </summary>
        [LocalizableDescription("lblLeft", typeof(Resources))]
        Left,
        [LocalizableDescription("lblRight", typeof(Resources))]
        Right,
        [LocalizableDescription("lblMiddle", typeof(Resources))]
        Middle,
        [LocalizableDescription("lblNone", typeof(Resources))]
        None
    }
}
