using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database
{
    # region Common delegates declaration

    /// <summary>
    /// Delegate to be called upon the completion of GetDataSet async operation.
    /// </summary>
    /// <param name="sender">The server on which the operation was issued.</param>
    /// <param name="ds">The result of the operation.</param>
    public delegate void GetDataSetCompletedEventHandler(object sender, DataSet ds);

    /// <summary>
    /// Delegate to be called upon the completion of ExecuteNonQuery async operation.
    /// </summary>
    /// <param name="sender">The server on which the operation was issued.</param>
    /// <param name="rowsAffected">Number of rows affected by the command.</param>
    public delegate void ExecuteNonQueryCompletedEventHandler(object sender, int rowsAffected);

    /// <summary>
    /// Delegate to be called upon the completion of ExecuteSingleIntValue async operation.
    /// </summary>
    /// <param name="sender">The server on which the operation was issued.</param>
    /// <param name="retValue">The result of the Operation. -1 on any error.</param>
    public delegate void ExecuteSingleIntValueCompletedEventHandler(object sender, int retValue);

    /// <summary>
    /// Delegate to be called upon the completion of ExecuteSingleStringValue async operation.
    /// </summary>
    /// <param name="sender">The server on which the operation was issued.</param>
    /// <param name="retValue">The result of the operation Null on any error</param>
    public delegate void ExecuteSingleStringValueCompletedEventHandler(object sender, string retValue);

    /// <summary>
    /// Delegate to be called upon the completion of GetHistorianData operation
    /// </summary>
    /// <param name="sender">The server on which the operation was issued</param>
    /// <param name="ds">The result of the operation. Null on any error</param>
    public delegate void GetHistorianDataCompletedEventHandler(object sender, DataSet ds);

    /// <summary>
    /// Delegate to be called upon the completion of GetAnnotations
    /// </summary>
    /// <param name="sender">The server on which the operation was issued</param>
    /// <param name="ds">The result of the operation. Null on any error</param>
    public delegate void GetAnnotationsCompletedEventHandler(object sender, DataSet ds);

    #endregion //Common Delegates

	#region Public interface definitions
    /// <summary>
    /// Provides a set of DCM (Direct Connect Mode)-specific properties and methods.
    /// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("103a3e86-8d4e-11dc-9cdf-001372310503")]
    [ComVisible(true)]
	public interface IServerDCM:IServerBase
	{
        # region DCM(Direct Connect Mode) Properties

        /// <summary>
        /// Get/Set the request Id for the async operations. This can be
        /// used to synchronize certain async operations on the client.
        /// Set the request Id before calling the operation and read after 
        /// the operation has completed on the client thread.
        /// </summary>
        int RequestId { get; set;}

        /// <summary>
        /// Key used for Domain authentication by the application(s). This is not
        /// to be confused with Domain property of IServerBase.
        /// </summary>
        string DomainUser { get;set;}

        /// <summary>
        /// Key used for Domain authentication by the application(s). This is not
        /// to be confused with Domain property of IServerBase. Should Not be used
        /// as it will be removed in a future release.
        /// </summary>
        string DomainPassword { get;set;}

        #endregion

        #region DCM (Direct Connect Mode)-specific Methods

        /// <summary>
        /// Executes the command against the server.
        /// Prerequisite:
        /// 1. The server must already have been successfully logged on.
        /// 2. The command must be a valid Historian command.
        /// </summary>
        /// <param name="commandText">A valid Historian command.</param>
        /// <returns>A dataset of the requested data.</returns>
        DataSet GetDataSet(string commandText);

        /// <summary>
        /// Asynchronous version of GetDataSet. This method runs the command passed to
        /// it on a background thread. Upon completion the GetDataSetCompleted event is called.
        /// To distinguish which async operation the event is notifying completion for, 
        /// use the RequestId Property before the async call to set an application defined
        /// Id for the call and check the same upon completion.
        /// </summary>
        /// <param name="commandText">A Valid Runtime historian command</param>
        void GetDataSetAsync(string commandText);

        /// <summary>
        /// Async version to execute a non query against Runtime database. Use the
        /// RequestId Property to Correlate the Async calls at Receiving end.
        /// </summary>
        /// <param name="commandText">The non-query command to execute</param>
        void ExecuteNonQueryAsync(string commandText);

        /// <summary>
        /// Sends the single int command and computes the completion status
        /// </summary>
        /// <param name="commandText">Command to be sent to the server requesting a single int value.</param>
        /// <returns>The int value, if the status was successful. -1 otherwise.</returns>
        int ExecuteSingleIntValue(string commandText);

        /// <summary>
        /// Asynchronous version of ExecuteSingleIntValue. This method sends the command
        /// asynchronously, waits for the complete response and signals the completion by
        /// the ExecuteSingleIntValueCompleted event.
        /// </summary>
        /// <param name="commandText">Command which returns an int value from Runtime.</param>
        void ExecuteSingleIntValueAsync(string commandText);

        /// <summary>
        /// Sends the single string query to computes the completion status
        /// </summary>
        /// <param name="commandText">Query to be sent to the server requesting a single string as result.</param>
        /// <returns>The string value of success, null otherwise.</returns>
        string ExecuteSingleStringValue(string commandText);

        /// <summary>
        /// Async version of ExecuteSingleStringValue
        /// </summary>
        /// <param name="commandText">Query to be sent to the server requesting a single string as result</param>
        void ExecuteSingleStringValueAsync(string commandText);

        /// <summary>
        /// Gets an historian dataset for a list of tags for the given start and end time, using the default value of options.
        /// </summary>
        /// <param name="tags">List of Tags being requested</param>
        /// <param name="options">Retrieval options containing resolution and other settings.</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <returns>Dataset with historical data</returns>
        DataSet GetHistorianData(ArrayList tags, aaRetrievalOptions options, DateTime startTime, DateTime endTime);

        /// <summary>
        /// Async version of GetHistorianData. Use the RequestId Property set before call
        /// to distinguish which call the corresponding return value is for.
        /// </summary>
        /// <param name="tags">List of Tags being requested</param>
        /// <param name="options">Retrieval options containing resolution and other settings.</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        void GetHistorianDataAsync(ArrayList tags, aaRetrievalOptions options, DateTime startTime, DateTime endTime);

        /// <summary>
        /// Gets a table of annotations
        /// </summary>
        /// <param name="tags">List of Tags being requested</param>
        /// <param name="ignoredTags">Optional list of tags to ignore</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="publicUser">Include the public annotations created by the current public user</param>
        /// <param name="allUsers">Include the public annotations created by any user</param>
        /// <returns>data set containing the annotations</returns>
        DataSet GetAnnotations(IEnumerable tags, IEnumerable ignoredTags, DateTime startTime, DateTime endTime, bool publicUser, bool allUsers);

        /// <summary>
        /// Async version of GetAnnotations. Use the RequestId Property set before call
        /// to distinguish which call the corresponding return value is for.
        /// </summary>
        /// <param name="tags">List of Tags being requested</param>
        /// <param name="ignoredTags">Optional list of tags to ignore</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="publicUser">Include the public annotations created by the current public user</param>
        /// <param name="allUsers">Include the public annotations created by any user</param>
        void GetAnnotationsAsync(IEnumerable tags, IEnumerable ignoredTags, DateTime startTime, DateTime endTime, bool publicUser, bool allUsers);
        #endregion // DCM Specific Methods
 
        #region DCM Specific Events
        /// <summary>
        /// Event raised upon the completion of the async GetDataSet method call.
        /// </summary>
        event GetDataSetCompletedEventHandler GetDataSetCompleted;

        /// <summary>
        /// Event raised upon the completion of async ExecuteNonQuery method call.
        /// </summary>
        event ExecuteNonQueryCompletedEventHandler ExecuteNonQueryCompleted;

        /// <summary>
        /// Event raised upon the completion of the async ExecuteSingleIntValue method call.
        /// </summary>
        event ExecuteSingleIntValueCompletedEventHandler ExecuteSingleIntValueCompleted;

        /// <summary>
        /// Event raised upon the completion of the async ExecuteSingleStringValue method call.
        /// </summary>
        event ExecuteSingleStringValueCompletedEventHandler ExecuteSingleStringValueCompleted;

        /// <summary>
        /// Event raised upon the completion of the async GetHistorianData method call.
        /// </summary>
        event GetHistorianDataCompletedEventHandler GetHistorianDataCompleted;

        /// <summary>
        /// Event raised upon the completion of the async GetAnnotations method call.
        /// </summary>
        event GetAnnotationsCompletedEventHandler GetAnnotationsCompleted;

        #endregion
    }
	#endregion //interace definitions
}
