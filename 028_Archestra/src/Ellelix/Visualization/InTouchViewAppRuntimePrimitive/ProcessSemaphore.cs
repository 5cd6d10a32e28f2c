using System;
using System.Runtime.InteropServices;

namespace Ellelix.Visualization.InTouchViewAppRuntimePrimitive
{
	#region Process Semaphore

	/// <summary>
	/// Represents a semaphore between multiple processes. Uses Kernel interop.
	/// Has ability to check if semaphore exists.
	/// Implements IDisposable.
	/// Exceptions: SemaphoreFailedException
	/// </summary>
	public class ProcessSemaphore : IDisposable
	{
		/// <summary>
		/// Zero means no open handle, matching the Win32 failure return.
		/// </summary>
		uint handle;

		/// <summary>
		/// Check if current semaphore exists
		/// </summary>
		/// <param name="name">Semaphore name.</param>
		/// <returns>Returns whether semaphore with such name already exists.</returns>
		public static bool Exists(string name)
		{
			// Opening a missing name fails with a zero handle, so zero means no such semaphore;
			// the probe handle is closed at once so the check leaves nothing open.
			uint semaphoreHandle = NTKernel.OpenSemaphore(0x001F0003, true, name);
			 
			if(semaphoreHandle != 0)
				NTKernel.CloseHandle(semaphoreHandle);
			
			return (semaphoreHandle != 0);
		}

		/// <summary>
		/// Create or open a semaphore.
		/// </summary>
		/// <param name="name">Semaphore name</param>
		public ProcessSemaphore(string name)
		{
			// Initial count 1 with a null security argument; if the name already exists the
			// existing semaphore is opened instead, so construction succeeds for every copy of the
			// process.
			handle = NTKernel.CreateSemaphore(null, 1, int.MaxValue, name);
			// Zero is the Win32 failure value; the error code is left unread and only the
			// exception type reports it.
			if (handle == 0)
			{				
				/*
				 * Win32 API call failed. SemaphoreFailed exception raised.
				 * Place a breakpoint here to find out why the escaping call returned 0
				 */
				throw new SemaphoreFailedException();								
			}
		}
		/// <summary>
		/// Close semaphore
		/// </summary>
		public void Dispose()
		{
			// The handle is cleared only after a successful close, so a failed close leaves it set
			// and a later Dispose retries it.
			if (handle != 0 && NTKernel.CloseHandle(handle))
				handle = 0;
		}
	}
	#endregion
	
	#region Native Kernel Interop
	/// <summary>
	/// Interop class between .NET managed code and Win32 API
	/// </summary>
	internal class NTKernel
	{
		[DllImport("kernel32", CharSet=CharSet.Unicode, SetLastError=true, EntryPoint="CloseHandle")]
		[return: MarshalAsAttribute(UnmanagedType.VariantBool)]
		internal static extern bool CloseHandleNative(uint hHandle);

		// Where kernel32 is not there, the semaphore stand-in (stubs/WindowsApi) does its work.
		internal static bool CloseHandle(uint hHandle)
		{
			try { return CloseHandleNative(hHandle); }
			catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { return WindowsApi.Semaphores.CloseHandle(hHandle); }
		}

		internal static uint CreateSemaphore(SecurityAttributes auth, int initialCount, int maximumCount, string name)
		{
			try { return CreateSemaphoreNative(auth, initialCount, maximumCount, name); }
			catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { return WindowsApi.Semaphores.CreateSemaphore(name); }
		}

		internal static uint OpenSemaphore(uint DesiredAccess, bool inheritHandle, string name)
		{
			try { return OpenSemaphoreNative(DesiredAccess, inheritHandle, name); }
			catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { return WindowsApi.Semaphores.OpenSemaphore(name); }
		}
	    
		[DllImport("kernel32", CharSet=CharSet.Unicode, SetLastError=true)]
		internal static extern uint GetLastError();

		[DllImport("kernel32", CharSet=CharSet.Unicode, SetLastError=true, EntryPoint="CreateSemaphore")]
		internal static extern uint CreateSemaphoreNative(SecurityAttributes auth, int initialCount, int maximumCount, string name);
	    
		[DllImport("kernel32", CharSet=CharSet.Unicode, SetLastError=true, EntryPoint="OpenSemaphore")]
		internal static extern uint OpenSemaphoreNative(uint DesiredAccess, bool inheritHandle, string name);

		[DllImport("kernel32", CharSet=CharSet.Unicode, SetLastError=true)]
		internal static extern uint WaitForSingleObject(uint hHandle, uint dwMilliseconds);

		[DllImport("kernel32", CharSet=CharSet.Unicode, SetLastError=true)]
		[return: MarshalAsAttribute(UnmanagedType.VariantBool)]
		internal static extern bool ReleaseSemaphore(uint hHandle, int lReleaseCount, out int lpPreviousCount);

		/// <summary>
		/// Auxiliary class. Security Attributes native structure with marshalling commands.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal class SecurityAttributes
		{
	    
			/// <summary>
			/// Matches a 32-bit layout of three 4-byte fields, giving 12.
			/// </summary>
			private uint nLegnth = 12;
			private object lpSecurityDescriptor;
			[MarshalAs(UnmanagedType.VariantBool)]
			private bool bInheritHandle = true;

			public SecurityAttributes(object securityDescriptor)
			{
				lpSecurityDescriptor = securityDescriptor;
			}
		}
	}
	#endregion
	
	#region SemaphoreFailedException
	/// <summary>
	/// Used when semaphore could not be created
	/// </summary>
	[Serializable]
	public class SemaphoreFailedException : Exception
	{
		public SemaphoreFailedException() : base() {}
	}
	#endregion

}
