/*
 * Runs Program.Run end to end against a Machine fixture and checks its exit code, dialogs, log and
 * files. Each test first queues the forms it expects with Expect, giving a handler that clicks
 * buttons or closes the form, or null to leave the form alone. Done is then called after each run.
 * Each case changes one thing on the machine, such as a file, a WMI answer or a config value, and
 * checks the exit code for that failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static EvbeLia.Tests.Dialogs;

namespace EvbeLia.Tests
{
    /// <summary>The jobs as Program.Run joins them, on the sample package.</summary>
    public class StartTests
    {
        [Fact]
        public void Sample_package_is_flashed_once_and_then_found_up_to_date()
        {
            Machine m = new Machine();
            // A null handler expects the form to appear but gives it no clicks.
            Expect<InstallingForm>(null);
            StringWriter output = new StringWriter();
            // Console.Out is redirected only around the button3 click, so the output holds just
            // what that click writes, including the WMI shutdown call asserted below.
            Expect<RestartForm>(f =>
            {
                TextWriter console = Console.Out;
                Console.SetOut(output);
                Click(f, "button3");
                // Console.Out is restored before button1 so the shared writer is not left pointing
                // at the capture for the rest of the run or for later tests.
                Console.SetOut(console);
                Click(f, "button1");
            });
            Assert.Equal(0, Program.Run(m.Configs, new string[0]));
            Done();
            Assert.Contains("WMI Win32_OperatingSystem.Win32Shutdown(Flags=2, Reserved=0)", output.ToString());
            Assert.Equal(100, InstallingForm.progress);
            Assert.Contains("HWID: PCI\\VEN_1002&DEV_73DF&SUBSYS_16C21043 is found", m.Log);
            Assert.Contains("BIOS Version: 310", m.Log);
            Assert.Contains("VGA Version matches the requirement", m.Log);
            Assert.Contains("Drivers installed successfully.", m.Log);
            Assert.Contains("1 device(s) were removed.", m.Log);
            // After a good flash, the first line of the image file holds the version that was
            // written.
            Assert.Equal("113.3.2.1", File.ReadLines(Path.Combine(m.Dir, "packages", "vbios.img")).First());

            // A second run with fresh configs on the same path queues no forms. Shown then lists
            // only the two forms of the first run, which proves the up-to-date run opens no
            // dialog.
            VBiosConfigs again = new VBiosConfigs(new StreamWriter(new MemoryStream())) { myPath = m.Configs.myPath };
            Assert.Equal(0, Program.Run(again, new string[0]));
            Done();
            Assert.Equal("113.3.2.1", again.CurVbVersion);
            Assert.Equal(new[] { "InstallingForm", "RestartForm" }, Shown);
        }

        [Fact]
        public void Forced_restart_is_announced_first_and_its_Cancel_exits_502()
        {
            Machine m = new Machine();
            // Clicking button2 on the forced-restart prompt is the Cancel case.
            Expect<ForceRebootReqForm>(f => Click(f, "button2"));
            Assert.Equal(502, Program.Run(m.Configs, new[] { "-forcerestart" }));
            Done();
            // Cancelling ends the run before the driver install step writes to the log.
            Assert.DoesNotContain("Install AMD Special Driver", m.Log);
        }

        [Fact]
        public void Forced_restart_OK_installs_and_ends_on_a_single_button()
        {
            Machine m = new Machine();
            Expect<ForceRebootReqForm>(f => Click(f, "button1"));
            Expect<InstallingForm>(null);
            Expect<RestartForm>(f =>
            {
                // With -forcerestart, button3 is hidden and only button1 is left.
                Assert.False(Field<Button>(f, "button3").Visible);
                Click(f, "button1");
            });
            Assert.Equal(0, Program.Run(m.Configs, new[] { "-forcerestart" }));
            Done();
        }

        [Fact]
        public void On_battery_the_power_prompt_shows_and_its_Cancel_exits_501()
        {
            // The WMI answer sets the battery's BatteryStatus to 1.
            Machine m = new Machine().Wmi("Win32_Battery", "BatteryStatus=1\n");
            Expect<PowerModeForm>(f => Click(f, "button2"));
            Assert.Equal(501, Program.Run(m.Configs, new string[0]));
            Done();
        }

        [Fact]
        public void Failed_flash_closes_the_progress_removes_the_driver_and_shows_802()
        {
            Machine m = new Machine();
            // Without the ROM the flash fails after the progress form has opened.
            File.Delete(Path.Combine(m.Dir, "packages", "vb0_ga402x.rom"));
            Expect<InstallingForm>(null);
            Expect<InstallFail>(f =>
            {
                Assert.EndsWith("(802)", Text(f, "label1"));
                Click(f, "button1");
            });
            Assert.Equal(802, Program.Run(m.Configs, new string[0]));
            Done();
            // Progress ends at -1 here and at 100 on success, yet the driver is still removed.
            Assert.Equal(-1, InstallingForm.progress);
            Assert.Contains("1 device(s) were removed.", m.Log);
        }

        [Fact]
        public void Missing_flash_tool_shows_603()
        {
            Machine m = new Machine();
            File.Delete(Path.Combine(m.Dir, "packages", "vbflash.exe"));
            Expect<InstallFail>(f => Click(f, "button1"));
            Assert.Equal(603, Program.Run(m.Configs, new string[0]));
            Done();
        }

        [Fact]
        public void Older_board_bios_shows_the_required_version_and_exits_301()
        {
            // The required board BIOS is raised above the machine's 310.
            Machine m = new Machine().Config("BiosVersion", "320");
            Expect<BiosCheckForm>(f =>
            {
                Assert.Contains("BIOS version V320 or higher", Text(f, "label1"));
                // The form is closed directly, with no button click.
                f.Close();
            });
            Assert.Equal(301, Program.Run(m.Configs, new string[0]));
            Done();
        }

        [Fact]
        public void Missing_gpu_shows_InstallFail_with_202()
        {
            // The only driver entry has a hardware ID that differs from the one found in the first
            // test.
            Machine m = new Machine().Wmi("Win32_PnPSignedDriver", "HardWareID=PCI\\VEN_10DE&DEV_2820\nDriverVersion=31.0.15.3713\n");
            Expect<InstallFail>(f =>
            {
                Assert.Equal("\n\nUnable to perform VBIOS Upgrade. (202)", Text(f, "label1"));
                Click(f, "button1");
            });
            Assert.Equal(202, Program.Run(m.Configs, new string[0]));
            Done();
        }

        [Fact]
        public void Older_graphics_driver_shows_InstallFail_with_402()
        {
            // This raises the required graphics driver version above the one the machine reports.
            Machine m = new Machine().Config("VGAVersion", "31.0.21001.45003");
            Expect<InstallFail>(f => Click(f, "button1"));
            Assert.Equal(402, Program.Run(m.Configs, new string[0]));
            Done();
            // InstallFail keeps the shown code in its static errorNum.
            Assert.Equal(402, InstallFail.errorNum);
        }
    }
}
