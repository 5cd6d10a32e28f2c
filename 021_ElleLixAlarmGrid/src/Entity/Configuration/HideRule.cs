using System;

namespace ElleLix.AlarmGrid.Entity.Configuration
{
    /// <summary>A local rule hiding alarms: by record (name, type, class), group, priority range or tag.</summary>
    [Serializable]
    public class HideRule
    {
        public string Name { get; set; } = string.Empty;
        public string Item { get; set; } = string.Empty;
        public string Node { get; set; } = string.Empty;
        public string Provider { get; set; } = string.Empty;
        public string Group { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public string Class { get; set; } = string.Empty;
        public string AlarmID { get; set; } = string.Empty;
        public int FromPriority { get; set; }
        public int ToPriority { get; set; }
    }
}
