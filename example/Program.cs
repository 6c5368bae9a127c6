/*
 * Demonstrates the thread helpers from a console program. Three items go through the ThreadManager
 * instance and six through the static ThreadManager2 with a 2000 ms wait limit. A ThreadInfo runs
 * one named thread, and a ThreadInfoManager starts a one-shot thread and an endless ticker, which
 * it later stops by name. Each work item sleeps 700 ms and prints its apartment state, then Done
 * prints its completion, so those lines interleave with the queueing output.
 */
using System;
using System.Threading;
using TALDAVEL.Framework.ThreadManager;

namespace Example
{
    /// <summary>
    /// Queues a few work items through ThreadManager and ThreadManager2, starts one ThreadInfo and
    /// runs named threads through ThreadInfoManager, printing what each did.
    /// </summary>
    class Program
    {
        static void Work(object arg)
        {
            Thread.Sleep(700);
            Console.WriteLine("work {0} ran on an {1} thread", arg, Thread.CurrentThread.GetApartmentState());
        }

        static void Done(object arg)
        {
            Console.WriteLine("work {0} done", arg);
        }

        static void Main()
        {
            foreach (string arg in new[] { "A", "B", "C" })
            {
                bool started = ThreadManager.Instance.QueueUserWorkItem(Work, "ThreadManager " + arg, Done);
                Console.WriteLine("ThreadManager queued {0}: {1}, ActiveCount {2}", arg, started, ThreadManager.Instance.ActiveCount);
            }

            // More than four items, so ThreadManager2 reuses a slot whose work has finished.
            for (int i = 1; i <= 6; i++)
            {
                bool started = ThreadManager2.QueueUserWorkItem(Work, "ThreadManager2 #" + i, Done, 2000);
                Console.WriteLine("ThreadManager2 queued #{0}: {1}", i, started);
            }

            ThreadInfo info = new ThreadInfo("named", p => Console.WriteLine("ThreadInfo thread '{0}' got {1}", Thread.CurrentThread.Name, p));
            info.StartThread("hello");
            // Join blocks until the ThreadInfo delegate has printed, so its line comes before the
            // named-manager output.
            info.thread.Join();

            ThreadInfoManager named = new ThreadInfoManager();
            named.ExecuteThread("once", "a greeting", p => Console.WriteLine("thread 'once' got {0}", p));
            named.ExecuteThread("ticker", 200, p =>
            {
                for (int i = 1; ; i++)
                {
                    Console.WriteLine("thread 'ticker' tick {0}", i);
                    // The loop has no exit, so only StopThreadByName aborting the live thread ends
                    // it.
                    Thread.Sleep((int)p);
                }
            });
            // With 200 ms between ticks, half a second allows about three ticks before the stop.
            Thread.Sleep(500);
            // The entry is fetched before stopping so its thread can still be joined and inspected
            // afterwards.
            ThreadInfo ticker = named.GetThreadByName("ticker");
            named.StopThreadByName("ticker");
            ticker.thread.Join();
            Console.WriteLine("found '{0}' by name; after StopThreadByName it is alive: {1}", ticker.Name, ticker.thread.IsAlive);

            Thread.Sleep(1000);
            Console.WriteLine("ThreadManager ActiveCount at the end: {0}", ThreadManager.Instance.ActiveCount);
        }
    }
}
