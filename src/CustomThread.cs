using System.Threading;

namespace TALDAVEL.Framework.ThreadManager
{
    class CustomThread
    {
        Thread t;

        public Thread T { get { return t; } }

        WaitCallback w;
        WaitCallback c;
        object o;
        public CustomThread()
        {

        }
        /// <summary>
        /// The work, its argument and the completion callback are stored before the thread runs or
        /// resumes, so ThreadProc reads this call's values.
        /// </summary>
        public void Start(WaitCallback w, object o, bool isSuspend, WaitCallback c)
        {
            this.w = w;
            this.o = o;
            this.c = c;
            // True resumes the existing thread in t; false creates a new thread and replaces t.
            if (isSuspend)
            {
                t.Resume();
            }
            else
            {
                t = new Thread(new ThreadStart(ThreadProc));
                // Apartment state must be set before Start, or the call throws.
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
        }

        private void ThreadProc()
        {
            // The completion callback runs on this worker thread, only after the work returns.
            w(o);
            if (c != null)
            {
                // The lock is taken on the callback delegate itself, so concurrent completions
                // with the same delegate run one at a time.
                lock (c)
                {
                    if (c != null)
                        c(o);
                }
            }
        }
    }
}
