/*
 * Starts the photo album application as a single instance. Main shows a splash screen and runs the
 * startup, then closes the splash if it is still up or else exits the application. Startup looks
 * up running processes that share this process's name. When this is the only one, or any
 * command-line argument is given, it runs a new PhotoAlbumWindow message loop. Otherwise it
 * restores and brings forward the main window of the other instance through the User32 imports
 * declared at the top.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbum
{
    public class AppLoader
    {
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd); 

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int ShowWindowAsync(IntPtr hWnd, int swCommand); 

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int IsWindowVisible(IntPtr hwnd);

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int ShowWindow(IntPtr hwnd, int swCommand);

        public AppLoader()
        {}

        [STAThread]
        static void Main(string[] args)
        {
		    //	Show Splasher
			Splasher.Show();

            // DoStartup blocks while the main window runs; when another instance exists, it
            // returns right after activating that instance.
            DoStartup(args);
 
            //	Force closure of main window
			if (Splasher.IsRunning())
				Splasher.Close();
            else
                Application.Exit();
        }

        private static void DoStartup(string[] args)
        {
            try
            {
                string strProcessName = Process.GetCurrentProcess().ProcessName;
                // The result includes the current process, so a length of 1 means no other
                // instance is running.
                Process[] arrProcesses = Process.GetProcessesByName(strProcessName);

                // Any command-line argument starts a new window even when another instance is
                // already running.
                if (arrProcesses != null && (arrProcesses.Length == 1|| args.Length > 0))
                {
                    //	Create Window
                    //
                    PhotoAlbumWindow mainWindow = null;                    
                    try
                    {
                        mainWindow = new PhotoAlbumWindow();
                        // Run blocks until the window closes.
                        Application.Run(mainWindow);
                    }
                    catch (ObjectDisposedException) when (mainWindow != null && mainWindow.IsDisposed)
                    {
                        // The window closed itself while loading (licence refused): under Mono
                        // Run then touches the disposed form; Windows just returns.
                    }
                    catch (Exception ex)
                    {
                        Splasher.Close();
                        System.Text.StringBuilder buf = new System.Text.StringBuilder();
                        buf.Append(ex.Message);
                        MessageBox.Show(buf.ToString(), "Application Startup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // After a startup failure, this process is closed.
                        Process.GetCurrentProcess().CloseMainWindow();
                        // Kill ends the process at once, so the splash cleanup in Main after
                        // DoStartup does not run on this path.
                        Process.GetCurrentProcess().Kill();
                    }
                }
                else
                {
                    //	Get Process ID for current process
                    Process currentProcess = Process.GetCurrentProcess();

                    //	Set index
                    int intIndex = 0; // defaults to first in array
                    // GetProcessesByName gives no order, so the current process may come first; in
                    // that case index 1 picks the other instance.
                    if (arrProcesses[0].Id == currentProcess.Id)
                    {
                        //	We have selected the second process in the list
                        intIndex = 1;
                    }

                    //	Bring into view
                    IntPtr windowHandle = arrProcesses[intIndex].MainWindowHandle;
                    // A minimized window is restored asynchronously, and a hidden one is shown
                    // with ShowWindow; either way it is then brought to the foreground.
                    if (IsIconic(windowHandle))
                    {
                        AppLoader.ShowWindowAsync(windowHandle, 9);
                    }
                    else if (IsWindowVisible(windowHandle) == 0)
                    {
                        //	May not be visible, check
                        AppLoader.ShowWindow(windowHandle, 3);
                    }
                    AppLoader.SetForegroundWindow(windowHandle);
                }
            }
            catch (Exception ex)
            {
                // Errors from the process lookup or from window activation land here and are
                // reported without ending the process, after which Main closes the splash.
                MessageBox.Show(ex.Message, "Application Startup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
