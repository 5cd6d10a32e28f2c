/*
 * Creates a COM object on this computer or on a remote node through CoCreateInstanceEx, asking for
 * its IUnknown. When the host names a user, CreateInstance fills a COAUTHIDENTITY with that
 * account, points a COAUTHINFO at it, and links the COAUTHINFO from the COSERVERINFO. The
 * identity, the auth info and the interface ID are held by pinned GCHandles, so their addresses
 * can be written into the native structs. The finally block releases those handles however the
 * call ends.
 */
using System;
using System.Runtime.InteropServices;

namespace OPCClientEditor
{
	/// <summary>
	/// Creates COM servers on a remote node (CoCreateInstanceEx) with the host's credentials, when
	/// it names a user; the node's default security is used otherwise.
	/// </summary>
	public static class ComApi
	{
		private const uint CLSCTX_LOCAL_SERVER = 0x4;
		private const uint CLSCTX_REMOTE_SERVER = 0x10;
		private const uint RPC_C_AUTHN_WINNT = 10;
		private const uint RPC_C_AUTHZ_NONE = 0;
		private const uint RPC_C_AUTHN_LEVEL_CONNECT = 2;
		private const uint RPC_C_IMP_LEVEL_IMPERSONATE = 3;
		private const uint EOAC_NONE = 0;
		/// <summary>
		/// Marks the identity strings as UTF-16, so the three lengths below count characters, not
		/// bytes.
		/// </summary>
		private const uint SEC_WINNT_AUTH_IDENTITY_UNICODE = 2;
		private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct COAUTHIDENTITY
		{
			public string User;
			public uint UserLength;
			public string Domain;
			public uint DomainLength;
			public string Password;
			public uint PasswordLength;
			public uint Flags;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct COAUTHINFO
		{
			public uint dwAuthnSvc;
			public uint dwAuthzSvc;
			public IntPtr pwszServerPrincName;
			public uint dwAuthnLevel;
			public uint dwImpersonationLevel;
			public IntPtr pAuthIdentityData;
			public uint dwCapabilities;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct COSERVERINFO
		{
			public uint dwReserved1;
			public string pwszName;
			public IntPtr pAuthInfo;
			public uint dwReserved2;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MULTI_QI
		{
			/// <summary>
			/// Address of the pinned IID_IUnknown, so the interface returned in pItf is the
			/// object's IUnknown.
			/// </summary>
			public IntPtr pIID;
			[MarshalAs(UnmanagedType.IUnknown)] public object pItf;
			public uint hr;
		}

		[DllImport("ole32.dll")]
		private static extern void CoCreateInstanceEx(ref Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] object punkOuter, uint dwClsCtx,
			[In] ref COSERVERINFO pServerInfo, uint dwCount, [In, Out] MULTI_QI[] pResults);

		/// <summary>The server <paramref name="clsid"/> on the host's node (this computer when none is named).</summary>
		public static object CreateInstance(Guid clsid, Host host)
		{
			// Default handles are unallocated and are only allocated when the host names a user,
			// which is why the finally block checks IsAllocated before freeing them.
			GCHandle identity = new GCHandle();
			GCHandle authInfo = new GCHandle();
			GCHandle iid = GCHandle.Alloc(IID_IUnknown, GCHandleType.Pinned);
			try
			{
				COSERVERINFO serverInfo = new COSERVERINFO();
				serverInfo.pwszName = host != null ? host.HostName : null;
				if (host != null && !string.IsNullOrEmpty(host.UserName))
				{
					COAUTHIDENTITY id = new COAUTHIDENTITY();
					id.User = host.UserName;
					id.UserLength = (uint)host.UserName.Length;
					// A missing domain or password becomes an empty string with length 0; for
					// example, a null Domain gives Domain "" and DomainLength 0.
					id.Domain = host.Domain ?? "";
					id.DomainLength = (uint)id.Domain.Length;
					id.Password = host.Password ?? "";
					id.PasswordLength = (uint)id.Password.Length;
					id.Flags = SEC_WINNT_AUTH_IDENTITY_UNICODE;
					identity = GCHandle.Alloc(id, GCHandleType.Pinned);

					COAUTHINFO info = new COAUTHINFO();
					info.dwAuthnSvc = RPC_C_AUTHN_WINNT;
					info.dwAuthzSvc = RPC_C_AUTHZ_NONE;
					info.dwAuthnLevel = RPC_C_AUTHN_LEVEL_CONNECT;
					info.dwImpersonationLevel = RPC_C_IMP_LEVEL_IMPERSONATE;
					info.pAuthIdentityData = identity.AddrOfPinnedObject();
					info.dwCapabilities = EOAC_NONE;
					authInfo = GCHandle.Alloc(info, GCHandleType.Pinned);
					serverInfo.pAuthInfo = authInfo.AddrOfPinnedObject();
				}

				MULTI_QI[] results = new MULTI_QI[1];
				results[0].pIID = iid.AddrOfPinnedObject();
				// A null or empty host name selects a local server, so a null host creates the
				// object on this computer; any non-empty name asks for a remote server.
				uint context = string.IsNullOrEmpty(serverInfo.pwszName) ? CLSCTX_LOCAL_SERVER : CLSCTX_REMOTE_SERVER;
				CoCreateInstanceEx(ref clsid, null, context, ref serverInfo, 1, results);
				// hr holds the result for the one requested interface; any value other than 0
				// (S_OK) throws, with that value as the COMException's error code.
				if (results[0].hr != 0)
				{
					throw new COMException("Create instance failed", (int)results[0].hr);
				}
				return results[0].pItf;
			}
			finally
			{
				iid.Free();
				if (authInfo.IsAllocated) authInfo.Free();
				if (identity.IsAllocated) identity.Free();
			}
		}
	}
}
