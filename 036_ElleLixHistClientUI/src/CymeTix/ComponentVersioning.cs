namespace CymeTix 
{
   sealed class ComponentVersioning
   {
      /// <summary>
      /// Kept as a four-digit string, so leading zeros stay part of the value.
      /// </summary>
      public const string ComponentVersion = "0108"; // Build Engineer: Update this field every time building the component
      public const string ComponentMaintenanceVersion = "0000"; // Build Engineer: Update this field every time building the component
      public const string ComponentName = "RTTrendControlUI"; // Build Engineer: Do not change this field

      /// <summary>
      /// Private constructor, so the class is used only through its constants.
      /// </summary>
      private ComponentVersioning() {} // no one can create an instance of this class, all members should be used statically
   }
}
