/*
 * Declares a key-to-object parameter store with add, lookup, single and bulk delete, a count, and
 * a last-error message.
 */
namespace ElleLix.AlarmGrid.UI.Shared.Context
{
    public interface IContext
    {
        void AddParameter(string contextKey, object contextValue);
        object GetParameter(string contextKey);
        void DeleteParameter(string contextKey);
        void DeleteAllParamters();
        void SetLastError(string errorMsg);
        string GetLastError();
        int GetContextCount();
    }
}
