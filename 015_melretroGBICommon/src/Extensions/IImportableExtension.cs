/*
 * Keeps an importable's status, its display message and its Processing flag in step. The
 * status-only overload builds a localized message and passes it on to the three-argument overload,
 * which writes all three values. The message-only overload keeps the current status but still
 * recomputes Processing.
 */
using System;
using melretro.GBI.Common.Interfaces;

namespace melretro.GBI.Common.Extensions
{
    public static class IImportableExtension
    {
        /// <summary>
        /// Picks the message for the new status before anything is stored. Statuses without a case
        /// in the switch keep the current message.
        /// </summary>
        public static void ChangeStatus(this IImportable importable, ImportStatus status)
        {
            // Starting from the current message means an unhandled status leaves the text
            // unchanged.
            string statusString = importable.ImportStatusString;

            //Element string
            string element = importable is IBindable ? (importable as IBindable).BindingKey : Localization.Resources.lblElement;

            // If not a IBindable, then it's an entity.
            // We set 'éntity' to lowercase, unless it's the status ReadyToImport
            // or Succeed.
            if (!(importable is IBindable))
            {
                // A non-bindable importable is named with the localized "element" label,
                // lowercased except at ReadyToImport and Succeed. For example, Importing fills
                // msgImporting with "element".
                if (!(status == ImportStatus.ReadyToImport || status == ImportStatus.Succeed))
                    element = element.ToLower();
            }

            switch (status)
            {
                case ImportStatus.ReadyToImport: statusString = string.Format(Localization.Resources.msgReadyToImport, element); break;
                case ImportStatus.Exporting: statusString = string.Format(Localization.Resources.msgExporting, element); break;
                case ImportStatus.Importing: statusString = string.Format(Localization.Resources.msgImporting, element); break;
                case ImportStatus.Succeed: statusString = string.Format(Localization.Resources.msgSucceed, element); break;
                case ImportStatus.Cancelled: statusString = string.Format(Localization.Resources.msgCancelled, element); break;
                case ImportStatus.Failed:
                    // This still reads the old status, because it runs before the three-argument
                    // overload overwrites it, so a failure reports whether it happened during
                    // import or export.
                    switch (importable.ImportStatus)
                    {
                        case ImportStatus.Importing: statusString = Localization.Resources.msgErrorImporting; break;
                        case ImportStatus.Exporting: statusString = Localization.Resources.msgErrorExporting; break;
                        default: statusString = Localization.Resources.msgError; break;
                    }
                    break;
            }

            // Change Status
            ChangeStatus(importable, status, statusString);
        }

        public static void ChangeStatus(this IImportable importable, string statusString)
        {
            ChangeStatus(importable, importable.ImportStatus, statusString);
        }

        /// <summary>
        /// Processing is true only while the status is Exporting or Importing; every other status
        /// clears it.
        /// </summary>
        public static void ChangeStatus(this IImportable importable, ImportStatus status, string statusString)
        {
            importable.ImportStatus = status;
            importable.ImportStatusString = statusString;

            switch (status)
            {
                case ImportStatus.Exporting:
                case ImportStatus.Importing:
                    importable.Processing = true;
                    break;
                default:
                    importable.Processing = false;
                    break;
            }
        }
    }
}
