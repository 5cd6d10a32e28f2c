// Stand-in for the visualization host's public library (ElleLix.Visualization.GraphicLibraryPublic):
// the data-provider contract that the host's reference resolver calls (implemented by 041).
using System;

namespace ElleLix.Visualization.GraphicLibraryPublic
{
    /// <summary>Value, time and quality of a reference (no caller reads its members).</summary>
    public class aaVTQ
    {
    }

    public enum aaSetDataResult
    {
        aaSetData_Success = 0,
        aaSetData_Error,
    }

    /// <summary>The host's callback for data changes of a provider's references.</summary>
    public interface IDataChangeCallback
    {
    }

    /// <summary>The host's factory of values for a provider.</summary>
    public interface IDataCreator
    {
    }

    /// <summary>The host's callback for the results of writes.</summary>
    public interface ISetDataResultsCallback
    {
    }

    public interface IDataProvider
    {
        void Initialize(IDataChangeCallback dataChangeCallback, IDataCreator aaDataCreator, bool readOnlyLicense);
        void Subscribe(string reference, string context, int userData, out int refHandle);
        void Activate(int refHandle);
        void Suspend(int refHandle);
        void Unsubscribe(int refHandle);
        void GetValue(int refHandle, out aaVTQ vtq, out aaDataStatus status, out string description);
        void SetValue(int refHandle, aaVTQ vtq, int arrayIndex, ref Guid userId, ref Guid verifierId, ISetDataResultsCallback callback, bool isUserVerified, out aaSetDataResult result);
        void SetValue(int refHandle, aaVTQ vtq, int arrayIndex, short quality, ref DateTime timestamp, ref Guid userId, ref Guid verifierId, ISetDataResultsCallback callback, bool isUserVerified, out aaSetDataResult result);
    }
}
