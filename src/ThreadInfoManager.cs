using System.Collections.Generic;
using System.Threading;

namespace TALDAVEL.Framework.ThreadManager
{
    /// <summary>
    /// Runs and stops threads by name, one ThreadInfo entry per name.
    /// </summary>
    public class ThreadInfoManager : IThreadManager
    {
        private List<ThreadInfo> _threads = new List<ThreadInfo>();

        /// <summary>
        /// Assigned threads
        /// </summary>
        public List<ThreadInfo> Threads
        {
            get { return _threads; }
        }

        /// <summary>
        /// Remove the thread from the assigned threads; the thread itself keeps running.
        /// </summary>
        public void RemoveThread(string pThreadName)
        {
            _threads.RemoveAll(f => f.Name == pThreadName);
        }

        /// <summary>
        /// A new entry replaces an earlier entry of the same name and is started with the parameter.
        /// </summary>
        public void ExecuteThread(string pThreadName, object pParameter, ParameterizedThreadStart start)
        {
            ThreadInfo info = new ThreadInfo(pThreadName, start);
            RemoveThread(pThreadName);
            _threads.Add(info);
            info.StartThread(pParameter);
        }

        /// <summary>
        /// stop the thread by name, if it is still running
        /// </summary>
        public void StopThreadByName(string pThreadName)
        {
            ThreadInfo info = GetThreadByName(pThreadName);
            if (info != null && info.thread.IsAlive)
            {
                info.thread.Abort();
            }
        }

        /// <summary>
        /// stop all managed active threads.
        /// </summary>
        public void StopAllThread()
        {
            foreach (ThreadInfo info in _threads)
            {
                StopThreadByName(info.Name);
            }
        }

        /// <summary>
        /// Get a thread by name, or null
        /// </summary>
        public ThreadInfo GetThreadByName(string pThreadName)
        {
            return _threads.Find(f => f.Name == pThreadName);
        }
    }
}
