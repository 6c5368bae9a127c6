/*
 * Checks that ThreadInfo runs its delegate on a thread with the given name, the STA apartment and
 * AboveNormal priority, passing the StartThread argument through.
 */
using System.Threading;
using Xunit;

namespace TALDAVEL.Framework.ThreadManager.Tests
{
    public class ThreadInfoTests
    {
        [Fact]
        public void StartThreadRunsDelegateWithParameterOnNamedStaThread()
        {
            object seen = null;
            string name = null;
            ApartmentState state = ApartmentState.Unknown;
            ThreadPriority priority = ThreadPriority.Normal;
            ThreadInfo info = new ThreadInfo("worker", p =>
            {
                seen = p;
                name = Thread.CurrentThread.Name;
                state = Thread.CurrentThread.GetApartmentState();
                priority = Thread.CurrentThread.Priority;
            });

            info.StartThread(42);
            // Join makes sure the delegate has written the captured locals before they are read,
            // waiting at most five seconds.
            Assert.True(info.thread.Join(5000));

            Assert.Equal(42, seen);
            Assert.Equal("worker", name);
            Assert.Equal(ApartmentState.STA, state);
            Assert.Equal(ThreadPriority.AboveNormal, priority);
            // Starting the same ThreadInfo a second time is expected to throw.
            Assert.Throws<ThreadStateException>(() => info.StartThread(1));
        }
    }
}
