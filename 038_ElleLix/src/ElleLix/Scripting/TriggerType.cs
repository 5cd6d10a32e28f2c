namespace ElleLix.Scripting
{
    /// <summary>
    /// This enumeration describes the trigger style for the script.
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// Numbering follows declaration order, so adding or moving members changes the values the
        /// native host passes in.
        /// </summary>
        None,
        WhileTrue,
        WhileFalse,
        OnTrue,
        OnFalse,
        DataChange,
        Periodic,
    }
}
