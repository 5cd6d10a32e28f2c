/*
 * Exposes pen items to a grid by row index, along with the row count.
 */
namespace ElleLix.HistClient.UI
{
   public interface IDataGridItem
   {
      aaPenItem GetItem(int index);

      int GetNumberOfRows();
   }

}
