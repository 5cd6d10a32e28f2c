/*
 * Accepts a priority only from 1 to 999 inclusive; 0 and 1000 return false.
 */
using System;

namespace ElleLix.AlarmGrid.UI.Action
{
    public class ValidationAction
    {
        public static bool ValidatePriority(int priority)
        {
            if (priority >= 1 && priority <= 999)
                return true;
            return false;
        }
    }
}
