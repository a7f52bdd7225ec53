/*
 * Sets the calling thread's priority for the span of a using block: the constructor saves the old
 * priority and applies the new one, and Dispose restores it once, so repeated Dispose calls do
 * nothing.
 */
using System;
using System.Threading;

namespace Soltebex
{
    /// <summary>
    /// Меняет приоритет текущего потока на время обмена; Dispose возвращает прежний.
    /// </summary>
    public class ThreadPrioritySetter : IDisposable
    {
        private Thread thread;
        private ThreadPriority previous;

        public ThreadPrioritySetter(ThreadPriority priority)
        {
            this.thread = Thread.CurrentThread;
            this.previous = this.thread.Priority;
            this.thread.Priority = priority;
        }

        public void Dispose()
        {
            if (this.thread != null)
            {
                this.thread.Priority = this.previous;
                this.thread = null;
            }
        }
    }
}
