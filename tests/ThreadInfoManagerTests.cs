/*
 * Checks ThreadInfoManager against its own list. Named entries run their delegates with the given
 * parameter, and a lookup by name returns the entry or null. A repeated name replaces the earlier
 * entry, and stopping by name aborts only that thread while StopAllThread stops the rest.
 */
using System.Collections.Concurrent;
using System.Threading;
using Xunit;

namespace TALDAVEL.Framework.ThreadManager.Tests
{
    public class ThreadInfoManagerTests
    {
        [Fact]
        public void NamedThreadsRunWithTheirParametersAndAreFoundByName()
        {
            ThreadInfoManager manager = new ThreadInfoManager();
            // The dictionary is keyed by parameter so each delegate records which thread ran it,
            // and it is concurrent because both threads write to it.
            ConcurrentDictionary<object, Thread> ran = new ConcurrentDictionary<object, Thread>();
            manager.ExecuteThread("a", 1, p => ran[p] = Thread.CurrentThread);
            manager.ExecuteThread("b", 2, p => ran[p] = Thread.CurrentThread);
            Assert.True(manager.GetThreadByName("a").thread.Join(5000));
            Assert.True(manager.GetThreadByName("b").thread.Join(5000));

            Assert.Equal("a", ran[1].Name);
            Assert.Same(ran[2], manager.GetThreadByName("b").thread);
            // Reusing the name b must leave one b entry, because ExecuteThread removes the old
            // entry before adding the new one.
            manager.ExecuteThread("b", 3, p => { });
            Assert.Single(manager.Threads, f => f.Name == "b");
            manager.RemoveThread("a");
            Assert.Null(manager.GetThreadByName("a"));
            Assert.NotNull(manager.GetThreadByName("b"));

            Assert.Null(manager.GetThreadByName("unknown"));
            // Unknown names do nothing: the stop finds null and skips, and the remove matches
            // nothing.
            manager.StopThreadByName("unknown");
            manager.RemoveThread("unknown");
        }

        [Fact]
        public void StopThreadByNameStopsOnlyThatThreadAndStopAllThreadTheRest()
        {
            ThreadInfoManager manager = new ThreadInfoManager();
            ParameterizedThreadStart loop = p =>
            {
                // The loop sleeps about ten seconds in all, so the thread is still alive when
                // checked but ends on its own.
                for (int i = 0; i < 1000; i++)
                {
                    Thread.Sleep(10);
                }
            };
            manager.ExecuteThread("first", null, loop);
            manager.ExecuteThread("second", null, loop);

            manager.StopThreadByName("first");
            Assert.True(manager.GetThreadByName("first").thread.Join(5000));
            Assert.True(manager.GetThreadByName("second").thread.IsAlive);
            manager.StopAllThread();
            Assert.True(manager.GetThreadByName("second").thread.Join(5000));
        }
    }
}
