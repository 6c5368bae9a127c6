/*
 * Runs one callback with one argument on its own STA thread, then calls an optional completion
 * callback with the same argument. Start stores both callbacks and the argument in fields before
 * the thread starts, and ThreadProc reads them from those fields on the new thread.
 */
using System.Threading;

namespace TALDAVEL.Framework.ThreadManager
{
    class CustomThread
    {
        Thread t;

        /// <summary>
        /// Null until Start is first called with isSuspend false.
        /// </summary>
        public Thread T { get { return t; } }

        WaitCallback waitCallback;
        WaitCallback completeCallback;
        object obj;
        public CustomThread()
        {

        }
        public void Start(WaitCallback waitCallback, object obj, bool isSuspend, WaitCallback completeCallback)
        {
            this.waitCallback = waitCallback;
            this.obj = obj;
            this.completeCallback = completeCallback;
            if (isSuspend)
            {
                t.Resume();
            }
            else
            {
                t = new Thread(new ThreadStart(ThreadProc));
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
        }

        private void ThreadProc()
        {
            waitCallback(obj);
            // The completion callback runs only if one was given, and it gets the same argument as
            // the work callback.
            if (completeCallback != null)
            {
                lock (completeCallback)
                {
                    if (completeCallback != null)
                        completeCallback(obj);
                }
            }
        }
    }
}
