/*
 * Script-facing acknowledge commands that pass a trimmed comment on to the grid manager. The six
 * commands on all, selected or visible alarms first record their kind in eAckType and try
 * AckAlarmFromScript. That method sends the acknowledge through a RuntimeAction when signed
 * acknowledgement is enabled and the alarms fall in its priority range. Only when it returns false
 * does the call go to the matching IGridMgr method. Group, Priority and Tag go straight to
 * IGridMgr.
 */
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Common.Log;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.UI.Action;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using Constants = ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.UI.Grid.Methods
{
    public class Ack : BaseMethod
    {
        #region Private members
        /// <summary>
        /// Set only when the IGridMgr passed in is a GridMgr; without it no RuntimeAction is made,
        /// and every command takes the IGridMgr path.
        /// </summary>
        private GridMgr grdMgr;
        private RuntimeAction rtAction;
        /// <summary>
        /// Each command sets this before AckAlarmFromScript runs, because the signed range check
        /// there reads this field.
        /// </summary>
        private Constants.AlarmACKType eAckType = Constants.AlarmACKType.AckNone;
        #endregion

        #region Constructor
        /// <summary>
        /// When user calls this method, the private construct is called.     
        /// This will cause the contrustor of its derived class is not excute
        /// causing the exception: Internal Error: base not set in constructor
        /// </summary>
        private Ack() { }
        
        public Ack(IGridMgr gridMgr)
        {
            this.GridMgr = gridMgr;
            if (this.GridMgr is GridMgr)
            {
                this.grdMgr = this.GridMgr as GridMgr;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Ack All the Visible Unack alarm
        /// </summary>
        /// <param name="comments"></param>
        public void All(string comments)
        {
            this.eAckType = Constants.AlarmACKType.AckAll;
            if (!AckAlarmFromScript(eAckType, comments))
            {
                this.GridMgr.AckAll(GetComment(comments));
            }
        }
        
        /// <summary>
        /// Ack Group
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="groupName"></param>
        /// <param name="comment"></param>
        public void Group(string providerName, string groupName, string comment)
        {
            // Never goes through the signed path, whatever the signed acknowledge settings are.
            this.GridMgr.AckGroup(providerName, groupName,GetComment(comment));
        }

        /// <summary>
        /// Ack Priority
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="groupName"></param>
        /// <param name="fromPiority"></param>
        /// <param name="toPiority"></param>
        /// <param name="comment"></param>
        public void Priority(string providerName, string groupName, int fromPiority, int toPiority, string comment)
        {
            this.GridMgr.AckPriority(providerName, groupName, GetComment(comment), fromPiority, toPiority);
        }

        /// <summary>
        /// Ack Selected Alarms
        /// </summary>
        /// <param name="comment"></param>
        public void Selected(string comment)
        {
             this.eAckType = Constants.AlarmACKType.AckSelected;
             if (!AckAlarmFromScript(eAckType, comment))
             {
                 this.GridMgr.AckSelected(GetComment(comment));
             }
        }

        /// <summary>
        /// Ack Selected alarm's group
        /// </summary>
        /// <param name="comment"></param>
        public void SelectedGroup(string comment)
        {
             this.eAckType = Constants.AlarmACKType.AckSelectedGroup;
             if (!AckAlarmFromScript(eAckType, comment))
             {
                this.GridMgr.AckSelectedGroup(GetComment(comment));
             }
        }
        
        /// <summary>
        /// Ack Selected alarm's priority
        /// </summary>
        /// <param name="comment"></param>
        public void SelectedPriority(string comment)
        {
            this.eAckType = Constants.AlarmACKType.AckSelectedPriorites;
            if (!AckAlarmFromScript(eAckType, comment))
            {
                this.GridMgr.AckSelectedPriority(GetComment(comment));
            }
        }

        /// <summary>
        /// Ack Selected alarm's tag
        /// </summary>
        /// <param name="comment"></param>
        public void SelectedTag(string comment)
        {
            this.eAckType = Constants.AlarmACKType.AckSelectedTags;
            if (!AckAlarmFromScript(eAckType, comment))
            {
                this.GridMgr.AckSelectedTag(GetComment(comment));
            }
        }

        /// <summary>
        /// Ack Tag
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="groupName"></param>
        /// <param name="tag"></param>
        /// <param name="fromPiority"></param>
        /// <param name="toPiority"></param>
        /// <param name="comment"></param>
        public void Tag(string providerName, string groupName, string tag, int fromPiority, int toPiority, string comment)
        {
            this.GridMgr.AckTag(providerName, groupName, tag, fromPiority, toPiority, GetComment(comment));
        }

        /// <summary>
        /// Ack Visible Alarms
        /// </summary>
        /// <param name="comment"></param>
        public void Visible(string comment)
        {
            this.eAckType = Constants.AlarmACKType.AckVisible;
            if (!AckAlarmFromScript(eAckType, comment))
            {
                this.GridMgr.AckVisible(GetComment(comment));
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Null or empty gives an empty string. A comment whose StringUtil.GetDoubleByteLength
        /// exceeds 131 is logged as a warning and cut to 131 with GetDoubleByteStringLeft; a length
        /// of exactly 131 passes unchanged.
        /// </summary>
        private string GetComment(string comment)
        {
            if (string.IsNullOrEmpty(comment))
            {
                return "";
            }
            string commentValue = comment;
            if (StringUtil.GetDoubleByteLength(comment) > 131)
            {
                Logger.GetLog().Warn(StringUtil.GetErrorMessage("Warning_AckCommentExceedLimitation"));
                commentValue = StringUtil.GetDoubleByteStringLeft(comment, 131);
            }
            return commentValue;
        }

        private bool AckAlarmFromScript(Constants.AlarmACKType eAckType, string comments)
        {
         
            // The RuntimeAction is made on first need and kept for later calls.
            if ((this.rtAction == null) && (grdMgr != null) && (grdMgr.AlarmClientControl != null))
            {
                this.rtAction = new RuntimeAction(grdMgr.AlarmClientControl);
            }
            // The range check reads the field while the switch reads the parameter; every caller
            // passes the field, so both hold the same kind.
            if((rtAction != null) && rtAction.IsSignedAckEnable() && rtAction.IsAlarmsInSignedAckPriorityRange(this.eAckType))
            {
                // The status and comment are set around the call into RuntimeAction, and the
                // status is cleared afterwards; the comment here is the caller's raw text, not the
                // GetComment result.
                rtAction.standardAckStatus = true;
                rtAction.standardAckComment = comments; 
                switch (eAckType)
                {
                    case Constants.AlarmACKType.AckAll:
                        //Ack All
                        rtAction.AckAll();
                        break;
                    case Constants.AlarmACKType.AckSelected:
                        //Ack Selected
                        rtAction.AckSelected();
                        break;
                    case Constants.AlarmACKType.AckSelectedGroup:
                        //Ack Selected Group
                        rtAction.AckSelectedGroups();
                        break;
                    case Constants.AlarmACKType.AckSelectedPriorites:
                        //Ack Selected Priority
                         rtAction.AckSelectedPriorities();
                        break;
                    case Constants.AlarmACKType.AckSelectedTags:
                        //Ack Selected Tags
                        rtAction.AckSelectedTags();
                        break;
                    case Constants.AlarmACKType.AckVisible:
                        //Ack Visible
                        rtAction.AckVisible();
                        break;
          
                    default: 
                        break;
                }
            
                rtAction.standardAckStatus = false;
                // Returning true makes the caller skip the IGridMgr acknowledge; a kind with no
                // case in the switch also returns true.
                return true;
            }
            return false;
        }
        #endregion
    }
}
