/*
 * Requires implementers to provide a parameterless data initialization step.
 */
namespace ElleLix.HistClient.UI.RTTrendProperties
{
   interface IBaseProperty
   {
      void InitializeData();
   }
}
