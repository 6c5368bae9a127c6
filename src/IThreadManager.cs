using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TALDAVEL.Framework.ThreadManager
{
    /// <summary>
    /// Manages threads by name through ThreadInfo entries.
    /// </summary>
    public interface IThreadManager
    {
        /// <summary>
        /// Assigned threads
        /// </summary>
        List<ThreadInfo> Threads { get; }

        /// <summary>
        /// Remove the thread from the assigned threads
        /// </summary>
        void RemoveThread(string pThreadName);

        /// <summary>
        /// Set the specified thread into a running state, execute the assigned parameterized delegate and start the thread.
        /// </summary>
        void ExecuteThread(string pThreadName, object pParameter, ParameterizedThreadStart start);

        /// <summary>
        /// stop the thread by name
        /// </summary>
        void StopThreadByName(string pThreadName);

        /// <summary>
        /// stop all managed active threads. 
        /// </summary>
        void StopAllThread();

        /// <summary>
        /// Get a thread by name
        /// </summary>
        ThreadInfo GetThreadByName(string pThreadName);
    }
}
