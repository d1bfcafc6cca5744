// Stands in for Noah's common utilities (Privevex.Noah.CommonUtil), which can't be had.
using System;
using System.Windows.Threading;

namespace Privevex.Noah.CommonUtil
{
    public static class CrossThreadHelper
    {
        /// <summary>
        /// Runs the action on the dispatcher's thread
        /// </summary>
        public static void InvokeAction(Dispatcher dispatcher, Action action)
        {
            if (dispatcher.CheckAccess()) { action(); }
            else { dispatcher.Invoke(action); }
        }
    }
}
