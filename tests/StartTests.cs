using Xunit;
using static EvbeLia.Tests.Dialogs;

namespace EvbeLia.Tests
{
    /// <summary>The jobs as Program.Run joins them, on the sample package.</summary>
    public class StartTests
    {
        [Fact]
        public void Sample_package_passes_every_check()
        {
            Machine m = new Machine();
            Assert.Equal(0, Program.Run(m.Configs, new string[0]));
            Done();
            Assert.Contains("VbRomHWID1: PCI\\VEN_1002&DEV_73EF&SUBSYS_16D21043", m.Log);
            Assert.Contains("HWID: PCI\\VEN_1002&DEV_73DF&SUBSYS_16C21043 is found", m.Log);
            Assert.Contains("BIOS Version: 310", m.Log);
            Assert.Contains("VGA Version matches the requirement", m.Log);
        }

        [Fact]
        public void Older_board_bios_shows_the_required_version_and_exits_301()
        {
            Machine m = new Machine().Config("BiosVersion", "320");
            Expect<BiosCheckForm>(f =>
            {
                Assert.Contains("BIOS version V320 or higher", Text(f, "label1"));
                f.Close();
            });
            Assert.Equal(301, Program.Run(m.Configs, new string[0]));
            Done();
        }

        [Fact]
        public void Missing_gpu_shows_InstallFail_with_202()
        {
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
            Machine m = new Machine().Config("VGAVersion", "31.0.21001.45003");
            Expect<InstallFail>(f => Click(f, "button1"));
            Assert.Equal(402, Program.Run(m.Configs, new string[0]));
            Done();
            Assert.Equal(402, InstallFail.errorNum);
        }
    }
}
