using System.Data;

namespace ElleLix.Database.Grid
{
    /// <summary>
    /// Used to schedule an outcome from BackgroundWorker based code.
    /// Actually this class is used for all SQL result processing.
    /// </summary>
    internal class BackGroundWorkerCompleteResult
    {
        #region Methods(1)

        // Public Methods (1) 

        /// <summary>
        /// Initializes a new instance of the BackGroundWorkerCompleteResult class.
        /// </summary>
        public BackGroundWorkerCompleteResult() { }

        #endregion Methods

        #region Fields(2)

        // Internal Fields (2) 
        /// <summary>
        /// Storage for the error message string.
        /// Used by the LogDiagnostics method.
        /// </summary>
        internal string m_errorMessage = string.Empty;

        /// <summary>
        /// Storage for the resulting dataset of a select.
        /// </summary>
        internal DataSet m_resultDataSet = null;

        #endregion Fields
    }
}
