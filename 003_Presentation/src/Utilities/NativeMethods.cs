/*
 * Brings up an on-screen keyboard and returns its Process so the caller can later pass it to
 * CloseKeyboard. It prefers the touch keyboard at a fixed path when that file exists, and
 * otherwise uses osk.exe. In either case it reuses a process already running under the same name,
 * or else starts a new one. On 64-bit systems, file system redirection is turned off around the
 * start of osk.exe and restored afterwards only if turning it off succeeded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Presentation.Utilities;

public static class NativeMethods
{
    [DllImport("kernel32.dll", SetLastError = true)]
    static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);

    [DllImport("kernel32.dll", SetLastError = true)]
    static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

    private const uint WM_SYSCOMMAND = 0x0112;  // Messaggio per comandi di sistema (finestra)
    private const uint SC_RESTORE = 0xF120;    // Comando per ripristinare la finestra

    private static readonly string OnScreenKeyboardApplication = "osk.exe";

    /// <summary>
    /// Show is called twice, 200 ms apart, so the second call can find by name a process the first
    /// call started and, for osk, restore its window; the second result is returned.
    /// </summary>
    public static Process ShowKeyboard()
    {
        Show();
        Thread.Sleep(200);
        return Show();
    }

    private static Process Show()
    {
        var touchKeyboardApplication = @"C:\Program Files\Common Files\microsoft shared\ink\TabTip.exe";
        if (!File.Exists(touchKeyboardApplication))
        {
            var key = Path.GetFileNameWithoutExtension(OnScreenKeyboardApplication);
            // Process names carry no extension, so "osk.exe" is compared as "osk".
            var keyboardProcess = Process.GetProcesses().Where(process => process.ProcessName == key).FirstOrDefault();
            if (keyboardProcess == null)
            {
                IntPtr ptr = IntPtr.Zero;
                var redirectionDisabled = false;
                if (Environment.Is64BitOperatingSystem)
                {
                    // ptr receives the value that Wow64RevertWow64FsRedirection needs to undo this
                    // call.
                    redirectionDisabled = Wow64DisableWow64FsRedirection(ref ptr);
                }

                Process? p = new Process() { StartInfo = { FileName = OnScreenKeyboardApplication, UseShellExecute = true } };
                p.Start();
                // Waits up to 2000 ms for the new process to become idle before redirection is
                // restored.
                p.WaitForInputIdle(2000);

                if (Environment.Is64BitOperatingSystem)
                {
                    if (redirectionDisabled)

                        Wow64RevertWow64FsRedirection(ptr);
                }

                
                return p;
            }
            else
            {
                // Asks the already running keyboard's main window to restore itself instead of
                // starting another instance.
                SendMessage(keyboardProcess.MainWindowHandle, WM_SYSCOMMAND, new IntPtr(SC_RESTORE), new IntPtr(0));
                return keyboardProcess;
            }
        }
        else
        {
            var key = Path.GetFileNameWithoutExtension(touchKeyboardApplication);
            var keyboardProcess = Process.GetProcesses().Where(process => process.ProcessName == key).FirstOrDefault();
            if (keyboardProcess == null)
            {
                // This branch does no redirection handling and no idle wait.
                Process? p = new Process() { StartInfo = { FileName = touchKeyboardApplication, UseShellExecute = true } };
                p.Start();
                return p;
            }
            else
            {
                return keyboardProcess;
            }
        }


    }

    public static void CloseKeyboard(Process keyboardProcess)
    {
        if (keyboardProcess != null)
        {
           
            // Any exception thrown by Kill is caught and ignored, so closing does not throw.
            try 
            {
                keyboardProcess.Kill();
                keyboardProcess = null;
            }
            catch 
            {
            }            
        }
    }
}
