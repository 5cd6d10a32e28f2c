using System;

namespace CymeTix {
    
    
    public sealed class ComponentVersioning {
        
        public const String ComponentVersion = "0039";
        
        public const String ComponentMaintenanceVersion = "0000";
        
        public const String ComponentName = "DiscreteDevicePrimitive";
        
        private ComponentVersioning() {
        }
    }
}
