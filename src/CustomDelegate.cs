/*
 * Declares a delegate type that takes a control object and a value and returns nothing.
 */
using System.Runtime.CompilerServices;

namespace TALDAVEL.Framework.ThreadManager
{
    public class CustomDelegate
    {
        public delegate void UpdateControlDelegate(object control, object value);
    }
}
