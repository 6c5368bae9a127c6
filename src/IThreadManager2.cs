/*
 * Contract exposing a thread list as an ArrayList and an initializer for it.
 */
using System.Collections;

namespace TALDAVEL.Framework.ThreadManager
{
    public interface IThreadManager2
    {
        ArrayList Threads { get; }

        void InitThreadList();
    }
}
