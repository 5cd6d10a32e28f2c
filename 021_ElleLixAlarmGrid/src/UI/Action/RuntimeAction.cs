/*
 * Turns the grid's run-time commands into calls on the grid manager. Hide, freeze, requery and
 * dialog commands are passed straight on. Each acknowledgement command goes through Ack with its
 * AlarmACKType and a delegate that makes the manager call. Ack picks the comment, checks the
 * signature settings against the priorities of the rows the acknowledgement takes, and may run the
 * signed-comment dialog before the delegate runs with a prefixed comment. standardAckStatus and
 * standardAckComment are set from outside and only change which comment Ack uses.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ArchestrA.Security;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.PopupWindow;
using Infragistics.Win.UltraWinGrid;

namespace ElleLix.AlarmGrid.UI.Action
{
    /// <summary>
    /// What the grid's context menu (and the script's signed acknowledgements) do at run time.
    /// Acknowledgements take the configured default comment; when signatures are required for
    /// the priorities involved, the user signs in the signed-comment dialog first.
    /// </summary>
    public class RuntimeAction : BaseAction
    {
        /// <summary>
        /// Put in front of the comment sent to the manager; a default comment "Checked" is sent as
        /// "Std ACK - Checked".
        /// </summary>
        private const string StdAckPrefix = "Std ACK - ";
        private const string SignedAckPrefix = "Signed ACK - ";

        /// <summary>Set while a script acknowledgement runs through this action.</summary>
        public bool standardAckStatus;

        /// <summary>The script's comment while standardAckStatus is set.</summary>
        public string standardAckComment = string.Empty;

        /// <summary>
        /// Only the control is stored; every command reads the control's manager, settings and grid
        /// at call time.
        /// </summary>
        public RuntimeAction(AlarmClient gridControl)
        {
            GridControl = gridControl;
        }

        /// <summary>
        /// When the control has no GridManager, each read builds a new GridMgr, so two commands in
        /// a row do not share one instance.
        /// </summary>
        private IGridMgr Manager => GridControl.GridManager ?? new GridMgr(GridControl);

        /// <summary>
        /// The type picks the rows for the priority check; the lambda receives the finished
        /// comment.
        /// </summary>
        public void AckAll() => Ack(AlarmACKType.AckAll, c => Manager.AckAll(c));
        public void AckVisible() => Ack(AlarmACKType.AckVisible, c => Manager.AckVisible(c));
        public void AckSelected() => Ack(AlarmACKType.AckSelected, c => Manager.AckSelected(c));
        public void AckSelectedGroups() => Ack(AlarmACKType.AckSelectedGroup, c => Manager.AckSelectedGroup(c));
        public void AckSelectedPriorities() => Ack(AlarmACKType.AckSelectedPriorites, c => Manager.AckSelectedPriority(c));
        public void AckSelectedTags() => Ack(AlarmACKType.AckSelectedTags, c => Manager.AckSelectedTag(c));

        /// <summary>
        /// Hiding and unhiding take no comment and no signature.
        /// </summary>
        public void HideAll() => Manager.HideAll();
        public void HideVisible() => Manager.HideVisible();
        public void HideSelected() => Manager.HideSelected();
        public void HideSelectedGroups() => Manager.HideSelectedGroup();
        public void HideSelectedPriorities() => Manager.HideSelectedPriority();
        public void HideSelectedTags() => Manager.HideSelectedTag();
        public void UnhideAll() => Manager.UnHideAll();
        public void ShowHidden() => Manager.ShowHidden();

        /// <summary>Toggles the frozen display.</summary>
        public void Freeze() => Manager.FreezeDisplay(!GridControl.AlarmStatusManager.IsFrozen());

        /// <summary>
        /// These open or refresh through the manager with no check of their own.
        /// </summary>
        public void Requery() => Manager.Requery();
        public void ResetWidths() => Manager.Reset();
        public void Sort() => Manager.ShowSort();
        public void QueryFilters() => Manager.ShowQueryFavorites();
        public void Statistics() => Manager.ShowStatistics();

        /// <summary>True when acknowledgements need a signature.</summary>
        public bool IsSignedAckEnable()
        {
            // A null AckSignature means no signature is needed; Ack tests this first, which keeps
            // the range check from reading a null AckSignature.
            return GridControl.AckSignature != null && GridControl.AckSignature.Required;
        }

        /// <summary>True when an alarm the acknowledgement would take has a priority in the
        /// signature range.</summary>
        public bool IsAlarmsInSignedAckPriorityRange(AlarmACKType ackType)
        {
            // Returns at the first match: with range 1–100 and rows of priority 500 then 50, the
            // second row gives true. An empty row set gives false.
            foreach (UltraGridRow row in RowsOf(ackType))
            {
                // Rows that give no alarm are skipped.
                Entity.Alarm.Alarm alarm = GridControl.ColumnsManager.GetAlarmFromRow(row);
                if (alarm != null && alarm.Priority >= GridControl.AckSignature.MinPriority
                    && alarm.Priority <= GridControl.AckSignature.MaxPriority)
                {
                    return true;
                }
            }
            return false;
        }

        private IEnumerable<UltraGridRow> RowsOf(AlarmACKType ackType)
        {
            // AckAll checks every grid row and AckVisible the rows on screen; every other type,
            // including group, priority and tag, checks the selected rows.
            UltraGrid grid = GridControl.GetGridFENTEVEX();
            switch (ackType)
            {
                case AlarmACKType.AckAll:
                    return grid.Rows;
                case AlarmACKType.AckVisible:
                    // The scroll region yields VisibleRow wrappers, so each one's Row is
                    // collected.
                    var visible = new List<UltraGridRow>();
                    foreach (VisibleRow v in grid.ActiveRowScrollRegion.VisibleRows)
                    {
                        visible.Add(v.Row);
                    }
                    return visible;
                default:
                    return grid.Selected.Rows;
            }
        }

        private void Ack(AlarmACKType ackType, System.Action<string> ack)
        {
            // The script's comment wins while standardAckStatus is set; otherwise the default
            // comment if UseDefault is on, else an empty one.
            string comment = standardAckStatus ? standardAckComment
                : GridControl.AckComment.UseDefault ? GridControl.AckComment.DefaultValue : string.Empty;
            if (IsSignedAckEnable() && IsAlarmsInSignedAckPriorityRange(ackType))
            {
                // The second argument is false only for AckSelected with at most one selected row;
                // AckAll, or AckSelected with 3 rows, gives true.
                using (var form = new AckSignedCommentForm(false, ackType != AlarmACKType.AckSelected
                    || GridControl.GetGridFENTEVEX().Selected.Rows.Count > 1, EAUTHMODE.AUTH_GALAXY))
                {
                    if (standardAckStatus || GridControl.AckComment.UseDefault)
                    {
                        form.Comment = comment;
                    }
                    else
                    {
                        // Without a default comment the operator writes one in the dialog.
                        form.UpdateComment(comment);
                    }
                    // OK closes the dialog only after a successful log-in.
                    if (form.ShowDialog(GridControl) != DialogResult.OK)
                    {
                        // Cancel acknowledges nothing and leaves the signer fields on the control
                        // unchanged.
                        return;
                    }
                    // The signer is stored on the control before the delegate runs, so the manager
                    // call that follows can read it.
                    GridControl.IsSignatureComment = true;
                    GridControl.SigLoginOperatorName = form.UserName;
                    GridControl.SigLoginOpeatorDomain = form.DomainName;
                    // The dialog's comment is used, which may be the operator's edit of the
                    // preset.
                    ack(SignedAckPrefix + form.Comment);
                }
                // Returning here keeps the unsigned acknowledgement below from running as well.
                return;
            }
            // With no default and no script comment this sends just "Std ACK - ".
            ack(StdAckPrefix + comment);
        }
    }
}
