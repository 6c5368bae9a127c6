using System;
using System.Collections.Generic;
using System.Threading;

namespace TALDAVEL.Framework.ThreadManager
{
    /// <summary>
    /// Starts each work item on a new STA thread and keeps the threads that may still run in Threads.
    /// </summary>
    public class ThreadManager
    {
        private int _ActiveCount = 0;
        public int ActiveCount
        {
            get
            {
                // ThreadState is a flags enum, so Stopped is tested with a mask; every thread not
                // yet stopped counts as active. The lock keeps QueueUserWorkItem from changing the
                // list while it is read.
                lock (Threads)
                {
                    return Threads.FindAll(f => (f.T.ThreadState & ThreadState.Stopped) != ThreadState.Stopped).Count;
                }
            }
        }
        public static ThreadManager Instance { get; } = new ThreadManager();

        List<CustomThread> Threads = new List<CustomThread>();

        public ThreadManager()
        {
        }
        /// <summary>
        /// 스레드 풀 사용시 WaitCallback의 parameter로 객체를 넘겨야 합니다.
        /// 기존 C에서의 DWORD __stdcall MyThreadFunction(LPVOID lpParam) 함수와 같습니다.
        /// </summary>
        /// <param name="waitCallback">스레드 풀 풀에 메이지 Loop</param>
        /// <param name="obj">스레드 WaitCallback 함수의 Parameter</param>
        /// <param name="completeCallback">WaitCallback이 호출이 끝나면 호출되는 Function</param>
        public bool QueueUserWorkItem(WaitCallback waitCallback, Object obj, WaitCallback completeCallback = null, int timeOut = 10000)
        {
            // The lock is held for the whole call, including the 500 ms sleep, so concurrent
            // callers queue behind each other.
            lock (Threads)
            {
                CustomThread c = new CustomThread();
                c.Start(waitCallback, obj, false, completeCallback);
                // Finished threads are dropped before the new one is added, so the list keeps
                // only threads that may still be running.
                Threads.RemoveAll(f => !f.T.IsAlive);
                Threads.Add(c);
                Thread.Sleep(500);
            }

            // Returns true once the thread has started.
            return true;
        }


        public static void InitThreadList()
        {
        }
    }
}
