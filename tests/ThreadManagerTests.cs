/*
 * Checks that ThreadManager runs queued items on STA threads and then calls the completion
 * callback with the same argument. It also checks that ActiveCount returns to zero afterwards.
 */
using System.Collections.Concurrent;
using System.Threading;
using Xunit;

namespace TALDAVEL.Framework.ThreadManager.Tests
{
    public class ThreadManagerTests
    {
        [Fact]
        public void QueuedItemsRunOnStaThreadsThenCallBack()
        {
            ThreadManager manager = new ThreadManager();
            ConcurrentDictionary<object, string> log = new ConcurrentDictionary<object, string>();
            CountdownEvent done = new CountdownEvent(2);
            WaitCallback work = o => log[o] = "work " + Thread.CurrentThread.GetApartmentState();
            // The completion appends to the entry that the work wrote, so the expected string also
            // proves that work ran before completion.
            WaitCallback complete = o => { log[o] += ", done"; done.Signal(); };

            Assert.True(manager.QueueUserWorkItem(work, 1, complete));
            Assert.True(manager.QueueUserWorkItem(work, 2, complete));
            Assert.True(done.Wait(5000));

            Assert.Equal("work STA, done", log[1]);
            Assert.Equal("work STA, done", log[2]);
            // The count is polled for up to five seconds before the assert, so a count that
            // settles after the callbacks still passes.
            SpinWait.SpinUntil(() => manager.ActiveCount == 0, 5000);
            Assert.Equal(0, manager.ActiveCount);
        }
    }
}
