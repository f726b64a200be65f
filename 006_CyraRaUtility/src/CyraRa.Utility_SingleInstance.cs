/*
 * Detects whether another copy of the program is already running by trying to take a named system
 * mutex when the object is built, and IsSingleInstance reports whether this process created it.
 * When it did not, a caller can bring the running copy's main window forward with
 * RaiseOtherProcess or end it with KillOtherProcess. Both methods find peers by matching the
 * process name rather than through the mutex. Dispose or the finalizer releases the mutex only if
 * this instance owns it.
 */
using System;
using System.Threading;
using System.Diagnostics;

using System.Reflection;

using System.Runtime.InteropServices;




namespace CyraRa.Utility
{
    public class SingleInstance : IDisposable
    {
        private string key;
        private bool open;
        private Mutex mutex;
        const int SW_RESTORE = 9;

        public bool IsSingleInstance
        {
            get { return this.open; }
        }

        [DllImport("User32.Dll")]
        static extern bool IsIconic(IntPtr hWnd);

        [DllImport("User32.Dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("User32.Dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);


        public SingleInstance()
        {
            this.open = false;
            this.key = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            // With initiallyOwned set to true, open comes back true only when this call created
            // the mutex, and only then does this thread own it.
            this.mutex = new Mutex(true, key, out this.open);
        }

        public SingleInstance(string identifier)
        {
            this.open = false;
            this.key = identifier;
            this.mutex = new Mutex(true, key, out this.open);
        }

        public void Dispose()
        {
            this.Close();
            GC.SuppressFinalize(this);
        }

        ~SingleInstance()
        {
            this.Close();
        }

        public void KillOtherProcess()
        {
            try
            {
                Process curr = Process.GetCurrentProcess();

                foreach (Process p in Process.GetProcessesByName(curr.ProcessName))
                {
                    // Skips itself by process Id, so every other process with the same name is
                    // killed, whether or not it holds the mutex.
                    if (curr.Id != p.Id)
                    {
                        p.Kill();
                    }//end if
                }//next
            }
            catch (Exception ex)
            {
                Tracer.ERROR(ex.ToString());
            }//end try-catch
        }

        public void RaiseOtherProcess()
        {
            try
            {
                Process curr = Process.GetCurrentProcess();
                Process[] processes = Process.GetProcessesByName(curr.ProcessName);

                IntPtr buttonPtr;
                foreach (Process p in processes)
                {
                    if (curr.Id != p.Id)  //현재 프로세스가 아님
                    {
                        buttonPtr = p.MainWindowHandle;
                        if (buttonPtr != IntPtr.Zero)
                        {
                            if (IsIconic(buttonPtr))
                            {
                                ShowWindowAsync(buttonPtr, SW_RESTORE);
                            }//end if
                            SetForegroundWindow(buttonPtr);
                        }//end if
                        // Returns after the first other process it finds, even if that process had
                        // no main window to raise.
                        return;
                    }//end if
                }//next
            }
            catch (Exception ex)
            {
                Tracer.ERROR(ex.ToString());
            }//end try-catch
        }

        private void Close()
        {
            // ReleaseMutex must run on the thread that acquired the mutex; the exception it throws
            // otherwise, as from the finalizer thread, is swallowed.
            if (this.open)
            {
                try
                {
                    this.mutex.ReleaseMutex();
                    this.open = false;
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
