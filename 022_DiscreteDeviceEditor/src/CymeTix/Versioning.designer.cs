using System;

namespace CymeTix {
    
    
    public sealed class Versioning {
        
        public const String Company = "Ixvoto Systems, Inc.";
        
        public const String Product = "";
        
        public const String Copyright = "(c) 2013 Ixvoto Systems, Inc.";
        
        public const String Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";
        
        public const String Configuration = "Release";
        
        public const String BuildNumber = "1978";
        
        public const String BuildMaintenanceNumber = "0";
        
        private Versioning() {
        }
    }
}
