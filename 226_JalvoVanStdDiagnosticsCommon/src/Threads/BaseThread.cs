/*
 * Start runs ThreadFunc again and again on a new background thread while the volatile stopping
 * flag is clear. Stop sets the flag, interrupts the thread and joins it, so Stop must follow Start
 * because thread is null until then.
 */
using System.Threading;

namespace JalvoVan.Std.Diagnostics.Common.Threads
{
    /// <summary>A background thread that calls ThreadFunc over and over until stopped.</summary>
    public abstract class BaseThread
    {
        private Thread thread;
        private volatile bool stopping;

        public abstract void ThreadFunc();

        public void Start()
        {
            stopping = false;
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            stopping = true;
            // This wakes a ThreadFunc blocked in a sleep or wait; Run catches the resulting
            // exception and returns, so Join can finish.
            thread.Interrupt();
            thread.Join();
        }

        private void Run()
        {
            try
            {
                while (!stopping)
                    ThreadFunc();
            }
            catch (ThreadInterruptedException)
            {
            }
        }
    }
}
