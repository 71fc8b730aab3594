/*
 * Keeps a process-wide stack of cleanup handlers and runs them when the application domain unloads
 * or the process exits. The static constructor builds the single instance, which subscribes one
 * delegate to both events. AddHandler pushes under a shared lock, and the unload callback
 * enumerates under the same lock. Stack enumeration runs the newest handler first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using System.Runtime.ConstrainedExecution;

using b;
namespace b
{
    class ModuleUninitializer : Stack
    {
        static Object s_Lock;
        static internal ModuleUninitializer _ModuleUninitializer;
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // Enter is called inside try with the ref flag, so finally releases the lock only if
            // it was really taken.
            bool lockAcquired = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(s_Lock, ref lockAcquired);
                // Prepares the handler ahead of time so it can run inside the constrained region
                // at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockAcquired)
                    Monitor.Exit(s_Lock);
            }
        }
        [SecurityCritical]
        static ModuleUninitializer()
        {
            s_Lock = new Object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
        
        [PrePrepareMethod]
        [SecurityCritical]
        void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            bool lockAcquired = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(s_Lock, ref lockAcquired);

                IEnumerator enumerator = this.GetEnumerator();
                using (enumerator as IDisposable)
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current)(source, arguments);
                    }
                }
            }
            finally
            {
                if (lockAcquired)
                    Monitor.Exit(s_Lock);
            }
        }
    }
    
    /// <summary>
    /// It is serializable and has the protected serialization constructor needed to rebuild it
    /// across domain boundaries.
    /// </summary>
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        public OpenMPWithMultipleAppdomainsException()
            : base()
        {
        }
    }
}
