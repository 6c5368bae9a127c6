using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;

namespace TALDAVEL.Framework.ThreadManager
{
    /// <summary>
    /// Keeps a static set of four reusable slots; a caller waits up to timeOut milliseconds for a
    /// free slot.
    /// </summary>
    public class ThreadManager2 : IThreadManager2
    {
        public static ThreadManager2 Instance { get; } = new ThreadManager2();

        static ArrayList Threads = new ArrayList();//Thread가 여러개를 갖기 때문에 ArrayList를 사용한다

        static int ActiveCount = 0;

        // InitThreadList replaces Threads, so callers lock on this fixed object instead.
        static readonly object ThreadsLock = new object();


        ThreadManager2()
        {

        }

        ArrayList IThreadManager2.Threads { get { return Threads; } }

        void IThreadManager2.InitThreadList()
        {
            InitThreadList();
        }

        /// <summary>
        /// 스레드 풀 사용시 WaitCallback의 parameter로 객체를 넘겨야 합니다.
        /// 기존 C에서의 DWORD __stdcall MyThreadFunction(LPVOID lpParam) 함수와 같습니다.
        /// </summary>
        /// <param name="waitCallback">스레드 풀 풀에 메이지 Loop</param>
        /// <param name="obj">스레드 WaitCallback 함수의 Parameter</param>
        /// <param name="completeCallback">WaitCallback이 호출이 끝나면 호출되는 Function</param>
        /// <param name="timeOut">Queue에 넣을 때 Thread Wait이 발생할 CPU Sleep Time</param>
        public static bool QueueUserWorkItem(WaitCallback waitCallback, Object obj, WaitCallback completeCallback = null, int timeOut = 10000)
        {
            lock (ThreadsLock)
            {
                // An empty list means no slots exist yet, so four are created on first use.
                if (Threads.Count == 0)//초기화가 되어 있지 않다면
                {
                    InitThreadList();//초기화를 한다
                }

                // Ticks are 100 ns units, so dividing the difference by TicksPerMillisecond
                // gives milliseconds; the default 10000 allows 10 seconds.
                long tick = DateTime.Now.Ticks;

                // This loop spins without sleeping while it holds the lock, so
                // other callers wait for the whole timeout.
                do
                {
                    foreach (CustomThread item in Threads)
                    {
                        // A null thread marks a slot never used and a finished thread a slot
                        // whose work is done, so the slot gets a fresh STA thread.
                        if (item.T == null || !item.T.IsAlive)
                        {
                            ActiveCount++;
                            item.Start(waitCallback, obj, false, completeCallback);
                            return true;
                        }

                        // A suspended thread is resumed with the new work instead of creating
                        // another thread.
                        if (item.T.ThreadState == ThreadState.Suspended)
                        {
                            ActiveCount++;
                            item.Start(waitCallback, obj, true, completeCallback);
                            return true;
                        }
                    }
                }
                while (((DateTime.Now.Ticks - tick) / TimeSpan.TicksPerMillisecond) < timeOut);
            }

            // False means no slot became free before timeOut ran out.
            return false;
        }

        /// <summary>
        /// 스레드를 초기화 한다. 4개의 스레드 객체를 만들어 놓는다.
        /// </summary>
        public static void InitThreadList()
        {
            // Replaces the list with four new unused slots, which drops any earlier slots.
            Threads = new ArrayList();
            for (int i = 0; i < 4; i++)
            {
                Threads.Add(new CustomThread());
            }
        }
    }
}
