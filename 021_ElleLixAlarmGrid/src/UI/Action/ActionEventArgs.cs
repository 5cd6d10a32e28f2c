using System;

using ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.UI.Action
{
    public delegate void PropertyEventHandler();


      /// <summary>
      /// colorProp names the color group that changed. All (0) stands for every group at once.
      /// </summary>
      public delegate void ColorEventHandler(ColorProperties colorProp);

    ////Action event handle for  OnShowHeadingupdate or On ShowGridUpdate or OnRowSelectionUpdate or OnAllowColumnUpdate or OnShowRowHeaderUpdate or OnShowGroupByHeaderUpdate
    public delegate void RuntimeBehaviorEventHandler(RuntimeBehaviorProperties runtimeBehaviorProp);
}
