/*
 * Updates a graphics card's VBIOS in one run. VBiosConfigs reads the package settings and checks
 * the board BIOS and the graphics driver, and vbflash.exe reports the current VBIOS version. When
 * that version is older, the user is asked for AC power and, with -forcerestart, to confirm a
 * reboot. A driver is then installed, the ROM is flashed on a worker thread behind a progress
 * dialog, and the driver is removed. The steps pass an int code along, where 0 means go on. The
 * dialogs read static fields set before Application.Run and report answers through static results
 * fields read after it returns.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace EvbeLia
{
    static class Program
    {
        /// <summary>
        /// Runs the checks and the install in order; the exit code is 0 or the first failing code.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Must come before any form is created, since visual styles only apply to controls
            // made afterwards.
            Application.EnableVisualStyles();
            return Run(new VBiosConfigs(), args);
        }

        internal static int Run(VBiosConfigs configs, string[] args)
        {
            // The match is exact and case-sensitive, so "-ForceRestart" leaves the flag false. The
            // flag later adds the ForceRebootReqForm step and decides RestartForm.restart.
            RestartForm.forcerestart = Array.IndexOf(args, "-forcerestart") >= 0;

            // These statics are filled straight after reading, before any check, so InstallFail
            // can word its message by type whichever later step fails. Both "NV" and "XGNV" count
            // as NV for the progress dialog.
            int code = configs.readConfigs();
            InstallFail.VbType = configs.VbType;
            InstallingForm.isNV = configs.VbType.Equals("NV") || configs.VbType.Equals("XGNV");

            if (code == 0)
                code = configs.setTargetVGA();
            if (code == 0)
            {
                code = configs.checkTargetBIOS();
                // 301 (the required BIOS is newer than the board's) gets its own dialog and is
                // returned without InstallFail. Other codes, such as 302, fall through to Fail.
                if (code == 301)
                {
                    Application.Run(new BiosCheckForm());
                    return code;
                }
            }
            if (code == 0)
                code = configs.checkTargetVGA();
            if (code == 0)
                code = RunFlashTool(configs, "-v", 20000, 600, line => configs.CurVbVersion = line.Trim());
            if (code == 0)
            {
                code = configs.checkUptodate();
                // 1 means the installed VBIOS is at least as new as the package's, so the run ends
                // with exit code 0, with no flash and no failure dialog.
                if (code == 1)
                {
                    configs.AsLog(string.Format("VBIOS {0} is up to date", configs.CurVbVersion), configs.LogWriter);
                    return 0;
                }
            }
            if (code != 0)
                return Fail(code);

            if (OnBattery())
            {
                Application.Run(new PowerModeForm());
                // A results of 0 aborts with 501 and no InstallFail dialog. Any other value goes
                // on without checking the battery again.
                if (PowerModeForm.results == 0)
                    return 501;
            }
            if (RestartForm.forcerestart)
            {
                Application.Run(new ForceRebootReqForm());
                if (ForceRebootReqForm.results == 0)
                    return 502;
            }

            code = configs.insallSDriver();
            if (code == 0)
            {
                // Reset before the form starts, because InstallingForm closes itself at 100 or -1
                // and a value left from an earlier run would end it at once.
                InstallingForm.progress = 0;
                // Application.Run blocks this thread in the message loop, so the flash runs on a
                // worker. The two threads share the static progress and the captured code.
                Thread flashing = new Thread(() =>
                {
                    code = RunFlashTool(configs, "-f \"" + configs.myPath + "\\" + configs.VbFlashCmd + "\"", 600000, 800, line =>
                    {
                        // Only lines that are whole numbers from 0 to 100 move the bar: " 42" sets
                        // 42, while "105" or a text line is ignored.
                        if (int.TryParse(line.Trim(), out int percent) && percent >= 0 && percent <= 100)
                            InstallingForm.progress = percent;
                    });
                    // Set after the tool ends so the dialog closes even when the tool never
                    // printed 100.
                    InstallingForm.progress = code == 0 ? 100 : -1;
                });
                flashing.Start();
                Application.Run(new InstallingForm());
                // Join makes sure code holds the worker's final result before it is read.
                flashing.Join();
                // The driver is removed whatever the flash gave, but its code only counts when
                // flashing succeeded. For example, flash 802 with removal 1103 returns 802.
                int removed = configs.removeSDriver();
                if (code == 0)
                    code = removed;
            }
            if (code != 0)
                return Fail(code);

            RestartForm.restart = !RestartForm.forcerestart;
            Application.Run(new RestartForm());
            return 0;
        }

        /// <summary>
        /// True when WMI reports a battery that is discharging, i.e. the AC adapter is unplugged.
        /// </summary>
        private static bool OnBattery()
        {
            foreach (ManagementObject battery in new ManagementObjectSearcher("Select * from Win32_Battery").Get())
            {
                // A missing BatteryStatus converts to 0, and a machine with no Win32_Battery
                // instance counts as on AC.
                if (Convert.ToInt32(battery["BatteryStatus"]) == 1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs vbflash.exe from myPath as insallSDriver runs devcon64.exe, handing each line it
        /// prints to onLine. Returns 0, or codeBase + 1 on timeout, + 2 on a non-zero exit and + 3
        /// when the tool could not be started.
        /// </summary>
        private static int RunFlashTool(VBiosConfigs configs, string arguments, int timeout, int codeBase, Action<string> onLine)
        {
            try
            {
                Process flashProcess = new Process();
                flashProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                flashProcess.StartInfo.CreateNoWindow = true;
                // Must be false for RedirectStandardOutput to be allowed.
                flashProcess.StartInfo.UseShellExecute = false;
                flashProcess.StartInfo.RedirectStandardOutput = true;
                flashProcess.StartInfo.FileName = configs.myPath + "\\vbflash.exe";
                flashProcess.StartInfo.Arguments = arguments;
                // Hooked before Start and BeginOutputReadLine so no line is lost. The handler runs
                // on a thread-pool thread, and so does onLine.
                flashProcess.OutputDataReceived += (sender, e) =>
                {
                    if (e.Data != null)
                    {
                        configs.AsLog(e.Data, configs.LogWriter);
                        onLine(e.Data);
                    }
                };
                configs.AsLog(configs.myPath + "\\vbflash.exe " + arguments, configs.LogWriter);
                flashProcess.Start();
                flashProcess.BeginOutputReadLine();

                // timeout is in milliseconds: 20000 for -v and 600000 (10 minutes) for -f.
                if (!flashProcess.WaitForExit(timeout))
                {
                    configs.AsLog("ERROR vbflash timeout", configs.LogWriter);
                    flashProcess.Kill();
                    return codeBase + 1;
                }
                // The untimed wait also waits until redirected output has been fully read, so
                // every line has reached onLine before a result is returned.
                flashProcess.WaitForExit();
                // For example, -v exiting with 3 gives 602.
                if (flashProcess.ExitCode != 0)
                {
                    configs.AsLog(string.Format("ERROR vbflash fail: {0}", flashProcess.ExitCode), configs.LogWriter);
                    return codeBase + 2;
                }
                return 0;
            }
            catch (Exception e)
            {
                // Any exception raised inside the try ends here, including one from Start when
                // vbflash.exe is missing or one from Kill.
                configs.AsLog("ERROR vbflash could not be started", configs.LogWriter);
                configs.AsLog(e.StackTrace.ToString(), configs.LogWriter);
                return codeBase + 3;
            }
        }

        /// <summary>
        /// errorNum is set before the dialog is built, and InstallFail shows it as "(code)" in most
        /// messages. The same code becomes the exit code.
        /// </summary>
        private static int Fail(int code)
        {
            InstallFail.errorNum = code;
            Application.Run(new InstallFail());
            return code;
        }
    }
}
