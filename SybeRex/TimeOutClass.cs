/*
 * Shows two ways to stop a long-running thread by aborting it after a time limit. Run races a
 * thread-pool work item against a one-shot 5-second timer, and both signal the same
 * AutoResetEvent. Demo lets a background parent thread sleep 30 seconds and then abort its child.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace SybeRex
{
    public class TimeOutClass
    {
        /// <summary>
        /// Returns the operating-system ID of the calling thread through the Kernel32
        /// GetCurrentThreadId function.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        public static extern Int32 GetCurrentWin32ThreadId();

        public void Run(string[] args)
        {
            AutoResetEvent signal = new AutoResetEvent(false);
            Thread workerThread = null;
            ThreadPool.QueueUserWorkItem(o =>
            {
                // Records the pool thread so Run can abort it later; if the timer fires before
                // this line runs, workerThread is still null and the abort is skipped.
                workerThread = Thread.CurrentThread;
                Worker();
                signal.Set();
            });

            // Period -1 makes the timer fire once; the using block keeps the timer referenced
            // until WaitOne returns, then releases it.
            using (Timer timer = new Timer(delegate { signal.Set(); }, null, 5000, -1))
            {
                // Returns on the first Set, from either the timer after 5000 ms or the finished
                // worker; with the worker sleeping 200000 ms, the timer normally wins.
                signal.WaitOne();
            }

            if (workerThread != null && workerThread.IsAlive)
                workerThread.Abort();

            Console.WriteLine("Finished.");
        }

        private static void Worker()
        {
            Console.WriteLine("In Worker");
            Thread.Sleep(200000); // Simulate a long-running computation
            Console.WriteLine("Worker finished.");
        }

        public void demo()
        {
            new Thread(() =>
            {
                System.Console.WriteLine("In tParent");
                Thread tChild = new Thread(AsyncMethod);
                tChild.Start();
                System.Console.WriteLine("wait in tParent");
                Thread.Sleep(30000);
                System.Console.WriteLine("Out of tParent");
                // The child sleeps 60 seconds, so after the parent's 30 seconds it is normally
                // still alive and gets aborted.
                if (tChild.IsAlive)
                {
                    tChild.Abort();
                }

            })
            {
                // A background parent does not keep the process alive, while the child thread it
                // starts is a foreground thread by default.
                IsBackground = true 
            }.Start();
        }
       
        static void AsyncMethod()
        {
            System.Console.WriteLine("In AsyncMethod");
            Thread.Sleep(60000);
            System.Console.WriteLine("Out of AsyncMethod");
        }
        
    }
}
