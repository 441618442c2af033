using System;
using System.Diagnostics;
using System.Threading;

namespace EcMasterDotNet
{
    /// <summary>
    /// A generic event implementation for firing a Delegate asynchronously.
    /// </summary>
    public class AsyncHelper
    {
        /// <summary>
        /// Invokes a delegate asynchronously.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="args"></param>
        public static void FireAndForget(Delegate d, Object[] args)
        {
            // The whole invocation list runs as one work item. Subscribers are called in turn on
            // one pool thread, and an exception in one stops the rest.
            ThreadPool.QueueUserWorkItem((new Target(d, args)).ExecuteDelegate);
        }
        /// <summary>
        /// Invokes a delegate asynchronously.
        /// </summary>
        /// <param name="args"></param>
        public static void FireAsync(System.Delegate del, Object[] args)
        {
            if (del != null)
            {
                // Each subscriber is queued on its own, so a slow or failing handler does not hold
                // up the others. Handlers may run in any order and share one args array.
                Delegate[] targets = del.GetInvocationList();
                for (int i = 0; i < targets.Length; i++)
                {
                    try
                    {
                        ThreadPool.QueueUserWorkItem((new Target(targets[i], args)).ExecuteDelegate);
                    }
                    catch (System.Exception e)
                    {
                        // Only a failure to queue is caught here; handler exceptions are caught in
                        // ExecuteDelegate.
                        Debug.WriteLine("Exception when firing event for '{0}':\n{1}", del.GetType().ToString(), e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Helper class to call a delegate asynchronously.
        /// </summary>
        public class Target
        {
            /// <summary>
            /// Called function.
            /// </summary>
            private readonly System.Delegate targetDelegate;
            /// <summary>
            /// Parameters for called function.
            /// </summary>
            private readonly Object[] Args;

            public Target(System.Delegate d, Object[] args)
            {
                targetDelegate = d;
                this.Args = args;
            }

            /// <summary>
            /// Function to be called in asynchronous thread.
            /// </summary>
            /// <param name="state"></param>
            public void ExecuteDelegate(Object state)
            {
                try
                {
                    // Handler exceptions and argument mismatches are caught and only written to
                    // Debug output, which is absent in release builds.
                    targetDelegate.DynamicInvoke(Args);
                }
                catch (System.Exception e)
                {
                    Debug.WriteLine("Exception while executing async notify function '{0}'\n{1}",
                                    targetDelegate.GetType().ToString(), e.ToString());
                }
            }
        }
    }
}
