// Stand-in for the visualization host's public library (ElleLix.Visualization.GraphicLibraryPublic):
// the data-provider contract that the host's reference resolver calls (implemented by 041).
using System;

namespace ElleLix.Visualization.GraphicLibraryPublic
{
    /// <summary>Value, time and quality of a reference.</summary>
    public class aaVTQ
    {
        public IData Value { get; set; }
        public DateTime Time { get; set; }
        public short Quality { get; set; }
    }

    public enum aaSetDataResult
    {
        aaSetData_Success = 0,
        aaSetData_Pending,
        aaSetData_Error,
    }

    public interface IDataChangeCallback
    {
        void OnDataChange(int userData, aaVTQ vtq, aaDataStatus status);
    }

    public interface IDataCreator
    {
        IData CreateData(object value);
    }

    public interface ISetDataResultsCallback
    {
        void OnSetDataResult(int refHandle, aaSetDataResult result);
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
