using System;
using System.IO;
using ArchestrA.Core;
using ArchestrA.MessageExchange;
using ArchestrA.MessageExchange.Internal;

namespace ElleLix.Visualization.UserSessionManager
{
	/// <summary>
	/// Tracks viewer sessions with a reference count and a logon id for each. Calls must not come
	/// after Dispose, because the table is then null.
	/// </summary>
	public class aaUserSessionManager : IDisposable
	{
		/// <summary>
		/// Keys are "computerName_tsSessionId" strings. Values are boxed SessionInfo structs.
		/// </summary>
		private System.Collections.Hashtable m_sHT;

		public aaUserSessionManager()
		{
			// Create the session table
			m_sHT = new System.Collections.Hashtable();
			if (m_sHT == null)
				ElleLix.Diagnostics.Logger.LogError("Cannot create m_sHT");
		}

		public void Dispose()
		{
			ElleLix.Diagnostics.Logger.LogTrace("Enter SessionManager Dispose");
			if (m_sHT != null)
			{
				m_sHT.Clear();
				m_sHT = null;
			}
			// The finalizer only logs a warning, so a disposed instance does not need it.
			GC.SuppressFinalize(this);
			ElleLix.Diagnostics.Logger.LogTrace("Exit SessionManager Dispose");
		}


		/// <summary>
		/// Reaching here means Dispose was never called. Nothing is released; the undisposed
		/// instance is only logged.
		/// </summary>
		~aaUserSessionManager()
		{
			ElleLix.Diagnostics.Logger.LogWarning(this.GetType().FullName + " instance not properly disposed");
		}

		/// <summary> 
		///  Delete all sessions 
		/// </summary> 
		internal void DeleteAllSessions()
		{
			// Clear all the session information
			m_sHT.Clear();
		}

		/// <summary> 
		///  Create a session 
		/// </summary> 
		/// <param name="pMxValue"></param> 
		/// <param name="pSite"></param> 
		/// <param name="pStatus"></param> 
		internal void CreateSession(IMxValue pMxValue, IPrimitiveRuntimeSite pSite, ref MxStatus pStatus)
		{
			// The payload is a BinaryReader length-prefixed string (computer name) followed by an
			// Int32 terminal-services session id. Any read or cast failure is caught, and pStatus
			// is set to a software error with detail 1009.
			ElleLix.Diagnostics.Logger.LogTrace("Enter CreateSession");

			BinaryReader bReader = null;

			try
			{
				// Get the data 
				Byte[] dataBytes = null;
				int guid;
				pMxValue.GetCustomStructVB(out guid, ref dataBytes);
				ElleLix.Diagnostics.Logger.LogTrace("GetCustomStructVB: guid = " + guid.ToString() + ", data lenght = " + dataBytes.Length);

				// Use the system setoutmxvalue to output the name to the viewer 
				IInternalPrimitiveRuntimeSite internalSite = (IInternalPrimitiveRuntimeSite)pSite;
				IMxValue outValue = internalSite.GetSystemSetOutMxValue();
				ElleLix.Diagnostics.Logger.LogTrace("GetSystemSetOutMxValue succeeded");

				MemoryStream memStream = new MemoryStream(dataBytes, 0, dataBytes.Length);
				if (memStream == null)
				{
					ElleLix.Diagnostics.Logger.LogError("Cannot create memStream");
					return;
				}

				bReader = new BinaryReader(memStream);
				if (bReader == null)
				{
					ElleLix.Diagnostics.Logger.LogError("Cannot create bReader");
					return;
				}
				ElleLix.Diagnostics.Logger.LogTrace("Create MemoryStream and BinaryReader succeeded");

				// Read computer name and TS session Id
				string computerName = bReader.ReadString();
				ElleLix.Diagnostics.Logger.LogTrace("Computer Name = " + computerName);
				int tsSessionId = bReader.ReadInt32();
				ElleLix.Diagnostics.Logger.LogTrace("TS session Id = " + tsSessionId.ToString());

				// Create the viewer session Id
				System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
				if (sBuilder == null)
				{
					ElleLix.Diagnostics.Logger.LogError("Cannot create sBuilder");
					return;
				}
				sBuilder.Append(computerName);
				sBuilder.Append('_');
				sBuilder.Append(tsSessionId.ToString());
				// For example, computer "PC1" with session 2 gives "PC1_2".
				string sessionId = sBuilder.ToString();
				ElleLix.Diagnostics.Logger.LogTrace("Viewer Session Id = " + sessionId);

				// Add a new session 
				if (!(m_sHT.ContainsKey(sessionId)))
				{
					// Create a new session info
					// A viewer session is created when a viewer is started.
					// The count of 1 is used to reserve the session
					ElleLix.Diagnostics.Logger.LogTrace("Create a new Viewer session");
					SessionInfo sessionInfo = new SessionInfo();
					sessionInfo.count = 1;
					sessionInfo.logonId = ViewCommonRuntimeLib.VbGuid.EmptyGuid;
					ElleLix.Diagnostics.Logger.LogTrace("Viewer session reference count = " + sessionInfo.count.ToString());
					ElleLix.Diagnostics.Logger.LogTrace("Logon Id = " + ViewCommonRuntimeLib.VbGuid.ToString(sessionInfo.logonId));

					// Add it into the session list
					m_sHT.Add(sessionId, sessionInfo);
					ElleLix.Diagnostics.Logger.LogTrace("Create Viewer session succeeded");
				}
				else
				{
					// Increase the session information
					// This is not first visualization or configuration tool connection
					// The viewer wants to use the existing viewer session for its 
					// visualization or configuration tool connection
					ElleLix.Diagnostics.Logger.LogTrace("Increase the Viewer session reference count");
					// Unboxing gives a copy, so the changed count must be written back.
					SessionInfo sessionInfo = (SessionInfo)m_sHT[sessionId];
					sessionInfo.count += 1;
					m_sHT[sessionId] = sessionInfo;
					ElleLix.Diagnostics.Logger.LogTrace("Viewer session reference count = " + sessionInfo.count.ToString());
					ElleLix.Diagnostics.Logger.LogTrace("Logon Id = " + ViewCommonRuntimeLib.VbGuid.ToString(sessionInfo.logonId));
					ElleLix.Diagnostics.Logger.LogTrace("Increase session reference count succeeded");
				}

				// Set the sessionId to the outvalue
				outValue.PutString(sessionId);
				ElleLix.Diagnostics.Logger.LogTrace("Return the sessionId succeeded");
			}
			catch (Exception ex)
			{
				ElleLix.Diagnostics.Logger.LogError(ex.Source + ": " + ex.Message);
				pStatus.success = 0;
				pStatus.Category = MxStatusCategory.MxCategorySoftwareError;
				pStatus.detail = 1009;
			}
			finally
			{
				if ((bReader != null))
				{
					// Closing the reader also closes the MemoryStream beneath it.
					bReader.Close();
					bReader = null;
				}
			}

			ElleLix.Diagnostics.Logger.LogTrace("Exit CreateSession");
		}

		/// <summary> 
		///  Delete a session 
		/// </summary> 
		/// <param name="pMxValue"></param> 
		/// <param name="pStatus"></param> 
		internal void DeleteSession(IMxValue pMxValue, ref MxStatus pStatus)
		{
			// An unknown id is ignored and pStatus is left unchanged. An entry is removed only
			// when its count drops from 1 to 0.
			ElleLix.Diagnostics.Logger.LogTrace("Enter DeleteSession");

			try
			{
				// Get the data 
				string sessionId = pMxValue.GetString();
				ElleLix.Diagnostics.Logger.LogTrace("Session Id = " + sessionId);

				// Delete the session 
				if (m_sHT.ContainsKey(sessionId))
				{
					SessionInfo sessionInfo = (SessionInfo)m_sHT[sessionId];

					ElleLix.Diagnostics.Logger.LogTrace("Decrease the Viewer session reference count");
					// Decrease the viewer session reference count
					if (sessionInfo.count > 0)
					{
						sessionInfo.count -= 1;
						if (sessionInfo.count == 0)
						{
							// No more reference for the session
							m_sHT.Remove(sessionId);
							ElleLix.Diagnostics.Logger.LogTrace("Remove the session info succeeded");
						}
						else
						{
							// Still have more references for the session
							m_sHT[sessionId] = sessionInfo;
							ElleLix.Diagnostics.Logger.LogTrace("Session reference count = " + sessionInfo.count);
							ElleLix.Diagnostics.Logger.LogTrace("Logon Id = " + ViewCommonRuntimeLib.VbGuid.ToString(sessionInfo.logonId));
						}
					}
				}
			}
			catch (Exception ex)
			{
				ElleLix.Diagnostics.Logger.LogError(ex.Source + ": " + ex.Message);
				pStatus.success = 0;
				pStatus.Category = MxStatusCategory.MxCategorySoftwareError;
				pStatus.detail = 1009;
			}

			ElleLix.Diagnostics.Logger.LogTrace("Exit DeleteSession");
		}

		/// <summary> 
		///  Get or Set session logon user info 
		/// </summary> 
		/// <param name="pMxValue"></param> 
		/// <param name="pSite"></param> 
		/// <param name="pStatus"></param> 
		internal void SessionLogonUser(IMxValue pMxValue, IPrimitiveRuntimeSite pSite, ref MxStatus pStatus)
		{
			// The payload is a length-prefixed session id string followed by a GUID. An empty GUID
			// is a query, and any other GUID replaces the stored logon id. For that reason, a
			// logon id can never be cleared back to empty through this call.
			ElleLix.Diagnostics.Logger.LogTrace("Enter SessionLogonUser");
			try
			{
				// Get the data 
				Byte[] dataBytes = null;
				int guid;
				pMxValue.GetCustomStructVB(out guid, ref dataBytes);
				ElleLix.Diagnostics.Logger.LogTrace("GetCustomStructVB: guid = " + guid.ToString() + ", data lenght = " + dataBytes.Length);

				// Use the system setoutmxvalue to output the name to the viewer 
				IInternalPrimitiveRuntimeSite internalSite = (IInternalPrimitiveRuntimeSite)pSite;
				IMxValue outValue = internalSite.GetSystemSetOutMxValue();
				ElleLix.Diagnostics.Logger.LogTrace("GetSystemSetOutMxValue succeeded");

				MemoryStream memStream = new MemoryStream(dataBytes, 0, dataBytes.Length);
				if (memStream == null)
				{
					ElleLix.Diagnostics.Logger.LogError("Cannot create memStream");
					return;
				}

				BinaryReader bReader = new BinaryReader(memStream);
				if (bReader == null)
				{
					ElleLix.Diagnostics.Logger.LogError("Cannot create bReader");
					return;
				}
				ElleLix.Diagnostics.Logger.LogTrace("Create MemoryStream and BinaryReader succeeded");

				// Read the session Id and logonId
				string sessionId = bReader.ReadString();
				ElleLix.Diagnostics.Logger.LogTrace("SessionId = " + sessionId);

				VBGUID logonId = ViewCommonRuntimeLib.VbGuid.ReadGuid(bReader);

				// Process the request
				SessionInfo sessionInfo = (SessionInfo)(m_sHT[sessionId]);
				if (ViewCommonRuntimeLib.VbGuid.IsSameGuid(logonId, ViewCommonRuntimeLib.VbGuid.EmptyGuid) == true)
				{
					// It is asking the logonId
					ElleLix.Diagnostics.Logger.LogTrace("Viewer is requesting the session logonId");
					ElleLix.Diagnostics.Logger.LogTrace("LogonId = " + ViewCommonRuntimeLib.VbGuid.ToString(sessionInfo.logonId));
					// Convert the logonId into bytes
					byte[] buffer = ViewCommonRuntimeLib.VbGuid.WriteGuid(sessionInfo.logonId);
					// The reply is the stored logon id as bytes, sent as a custom struct with tag
					// 255.
					outValue.PutCustomStructVB(255, ref buffer);
					ElleLix.Diagnostics.Logger.LogTrace("SessionManager successfully returned the session logonId");
				}
				else
				{
					// It is updating the logonId
					ElleLix.Diagnostics.Logger.LogTrace("The SessionManager is updating the session logonId");
					sessionInfo.logonId = logonId;
					// The updated copy must be written back to the table.
					m_sHT[sessionId] = sessionInfo;
					ElleLix.Diagnostics.Logger.LogTrace("Session reference count = " + sessionInfo.count);
					ElleLix.Diagnostics.Logger.LogTrace("LogonId = " + ViewCommonRuntimeLib.VbGuid.ToString(sessionInfo.logonId));
					ElleLix.Diagnostics.Logger.LogTrace("SessionManager successfully updated the session logonId");
				}

				bReader.Close();
			}
			catch (Exception ex)
			{
				ElleLix.Diagnostics.Logger.LogError(ex.Source + ": " + ex.Message);
				pStatus.success = 0;
				pStatus.Category = MxStatusCategory.MxCategorySoftwareError;
				pStatus.detail = 1009;
			}
			ElleLix.Diagnostics.Logger.LogTrace("Exit SessionLogonUser");
		}

		/// <summary> 
		///  Set session named color list 
		/// </summary> 
		internal void SetSessionNamedColorList()
		{
		}

		/// <summary> 
		///  Get session named color list 
		/// </summary> 
		internal void GetSessionNamedColorList()
		{
		}


		/// <summary>
		/// This is a value type, so every read from the table is a copy.
		/// </summary>
		private struct SessionInfo
		{
			public int count;
			public VBGUID logonId;
		}
	}
}
