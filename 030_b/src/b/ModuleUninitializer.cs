/*
 * Keeps a process-wide stack of cleanup handlers and runs them when the application domain unloads
 * or the process exits. The static constructor creates the single instance, and its private
 * constructor hooks both events. AddHandler pushes handlers and SingletonDomainUnload invokes
 * them, both under one static lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace b
{
	internal class ModuleUninitializer : Stack
	{
		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			object obj = ModuleUninitializer.@lock;
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// lockTaken becomes true only once the monitor is held, so the finally releases
				// only a lock that was actually taken.
				Monitor.Enter(obj, ref lockTaken);
				// Preparing the delegate ahead of time lets it run inside a constrained region
				// during unload.
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler eventHandler = new EventHandler(this.SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += eventHandler;
			AppDomain.CurrentDomain.ProcessExit += eventHandler;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			object obj = ModuleUninitializer.@lock;
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(obj, ref lockTaken);
				IEnumerator enumerator = this.GetEnumerator();
				try
				{
					// A Stack enumerates from the top, so handlers run in reverse order of
					// registration.
					while (enumerator.MoveNext())
					{
						EventHandler eventHandler = (EventHandler)enumerator.Current;
						eventHandler(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}

		private static object @lock = new object();

		internal static ModuleUninitializer _ModuleUninitializer;
	}
}
