namespace UI.Core
{
    using System;
    using System.Threading;

    /// <summary>
    /// Carries no data: a second copy only asks the first to come forward.
    /// </summary>
    public class SingleInstanceEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Keeps one copy of the program running: a named mutex marks the first copy, and a named
    /// event lets a later copy wake it.
    /// </summary>
    public static class SingleInstance
    {
        /// <summary>
        /// Held by the first copy while it runs.
        /// </summary>
        private static Mutex instanceMutex;

        /// <summary>
        /// Set by a second copy to bring the first forward.
        /// </summary>
        private static EventWaitHandle activationSignal;

        /// <summary>
        /// Whether this copy owns the mutex.
        /// </summary>
        private static bool isFirstInstance;

        /// <summary>
        /// Occurs in the first copy, on its UI thread, when a second copy starts.
        /// </summary>
        public static event EventHandler<SingleInstanceEventArgs> SingleInstanceActivated;

        /// <summary>
        /// Tells whether this is the first running copy; a later copy wakes the first instead.
        /// </summary>
        /// <param name="uniqueName">The name shared by every copy.</param>
        /// <returns><c>true</c> in the first copy; otherwise, <c>false</c>.</returns>
        public static bool InitializeAsFirstInstance(string uniqueName)
        {
            instanceMutex = new Mutex(true, uniqueName, out isFirstInstance);
            activationSignal = new EventWaitHandle(false, EventResetMode.AutoReset, uniqueName + ".Activate");
            if (!isFirstInstance)
            {
                activationSignal.Set();
                return false;
            }

            // Captured here, on the UI thread, so the event is raised back on it.
            SynchronizationContext uiContext = SynchronizationContext.Current;
            Thread listener = new Thread(() =>
            {
                while (activationSignal.WaitOne())
                {
                    uiContext.Post(state => OnActivated(), null);
                }
            });
            listener.IsBackground = true;
            listener.Start();
            return true;
        }

        /// <summary>
        /// Frees the mutex and the signal.
        /// </summary>
        public static void Cleanup()
        {
            if (isFirstInstance)
            {
                instanceMutex.ReleaseMutex();
            }

            instanceMutex.Close();
            activationSignal.Close();
        }

        /// <summary>
        /// Raises SingleInstanceActivated.
        /// </summary>
        private static void OnActivated()
        {
            EventHandler<SingleInstanceEventArgs> handler = SingleInstanceActivated;
            if (handler != null)
            {
                handler(null, new SingleInstanceEventArgs());
            }
        }
    }
}
