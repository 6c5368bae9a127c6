using System.Threading;

namespace TALDAVEL.Framework.ThreadManager
{
    /// <summary>
    /// Wraps one named thread that is created in the constructor but not started there.
    /// </summary>
    public class ThreadInfo
    {


        private string _name;
        private Thread _thread;
        private ThreadStart _start;
        private ParameterizedThreadStart _ParamStart;

        public Thread thread
        {
            get { return _thread; }

        }

        public string Name
        {
            get { return _name; }
        }


        /// <convention>the signature of the start method should be taking one object as its paramater</convention>
        public ParameterizedThreadStart ParamStart
        {
            get { return _ParamStart; }
        }

        /// <convention>the signature of the start method should be taking no paramater</convention>
        public ThreadStart Start
        {
            get { return _start; }
        }

        /// <summary>
        /// The thread is built from the parameterized delegate, named, raised to AboveNormal
        /// priority and set to STA; all of these must happen before it starts.
        /// </summary>
        public ThreadInfo(string threadName, ParameterizedThreadStart start)
        {
            _ParamStart = start;
            _name = threadName;
            _thread = new Thread(start);
            _thread.Name = _name;
            _thread.Priority = ThreadPriority.AboveNormal;
            _thread.SetApartmentState(ApartmentState.STA);
        }

        /// <summary>
        /// Start the thread specified in this thread info as a STA thread with quick start -> Status change of the manager not called somewhere else
        /// </summary>
        public void StartThread(object param)
        {
            // Thread.Start may be called only once per thread, so a second call throws
            // ThreadStateException.
            if (thread != null)
            {
                thread.Start(param);
            }
        }
    }
}
