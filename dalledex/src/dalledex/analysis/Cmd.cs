using System;
using System.Diagnostics;
using System.Timers;

namespace dalledex.analysis
{
    /// <summary>
    /// Starts the 3D program that analyses a scene and ends it when it runs past the time limit.
    /// </summary>
    public class Cmd
    {
        /// <summary>
        /// The program started last by RunCmd; the stop button kills it.
        /// </summary>
        public static Process myPro;

        /// <summary>
        /// Kills the running program when it elapses. RunCmd starts it with the limit; the timeout
        /// menu may change Interval while a program runs, which restarts the count.
        /// </summary>
        public static System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// Runs exe with args and waits for it. Returns true when the program ended by itself
        /// before the timer elapsed, whatever its exit code (3ds Max often crashes on quit after
        /// writing its result); false when it could not be started or was killed at the limit.
        /// </summary>
        public static bool RunCmd(string exe, string args, int ms)
        {
            Process pro = new Process();
            pro.StartInfo.FileName = exe;
            pro.StartInfo.Arguments = args;
            pro.StartInfo.UseShellExecute = false;
            pro.StartInfo.CreateNoWindow = true;
            try
            {
                if (!pro.Start())
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            myPro = pro;

            bool killed = false;
            ElapsedEventHandler onLimit = delegate
            {
                try
                {
                    if (!pro.HasExited)
                    {
                        killed = true;
                        pro.Kill();
                    }
                }
                catch
                {
                }
            };
            timer.AutoReset = false;
            if (ms > 0)
            {
                timer.Interval = ms;
            }
            timer.Elapsed += onLimit;
            timer.Start();
            try
            {
                pro.WaitForExit();
            }
            finally
            {
                timer.Stop();
                timer.Elapsed -= onLimit;
            }
            return !killed;
        }

        /// <summary>
        /// Runs a command line through cmd.exe /c without waiting for it. Does nothing where there
        /// is no cmd.exe (ComSpec unset, as on Linux) and never throws.
        /// </summary>
        public static void RunCmdWithOutResult(string cmdline)
        {
            try
            {
                string shell = Environment.GetEnvironmentVariable("ComSpec");
                if (string.IsNullOrEmpty(shell) || Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    return;
                }
                ProcessStartInfo info = new ProcessStartInfo(shell, "/c " + cmdline);
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                Process p = Process.Start(info);
                if (p != null)
                {
                    p.Dispose();
                }
            }
            catch
            {
            }
        }
    }
}
