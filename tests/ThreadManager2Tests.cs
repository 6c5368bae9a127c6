/*
 * Exercises the static ThreadManager2, which the tests expect to hold four slots after
 * InitThreadList. A slot whose work has finished must take new work, and a caller gets false when
 * no slot frees within its wait time.
 */
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace TALDAVEL.Framework.ThreadManager.Tests
{
    public class ThreadManager2Tests
    {
        [Fact]
        public void FinishedSlotsAreReused()
        {
            IThreadManager2 manager = ThreadManager2.Instance;
            manager.InitThreadList();
            Assert.Equal(4, manager.Threads.Count);

            List<object> ran = new List<object>();
            AutoResetEvent done = new AutoResetEvent(false);
            for (int i = 1; i <= 6; i++)
            {
                Assert.True(ThreadManager2.QueueUserWorkItem(o => ran.Add(o), i, o => done.Set(), 2000));
                // Waiting for each completion before queueing the next keeps ran in order and
                // frees a slot each time, so items 5 and 6 rely on reuse.
                Assert.True(done.WaitOne(5000));
            }
            Assert.Equal(new object[] { 1, 2, 3, 4, 5, 6 }, ran);
        }

        [Fact]
        public void CallerWaitsUpToTimeOutForAFreeSlot()
        {
            ThreadManager2.InitThreadList();
            ManualResetEvent gate = new ManualResetEvent(false);
            for (int i = 0; i < 4; i++)
            {
                Assert.True(ThreadManager2.QueueUserWorkItem(o => gate.WaitOne(), i));
            }

            // All four slots are blocked on the gate, so this call must give up after 200 ms.
            Assert.False(ThreadManager2.QueueUserWorkItem(o => { }, 4, null, 200));
            gate.Set();
            Assert.True(ThreadManager2.QueueUserWorkItem(o => { }, 5, null, 5000));
        }
    }
}
