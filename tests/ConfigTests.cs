using System.IO;
using Xunit;

namespace EvbeLia.Tests
{
    /// <summary>The rules of VBiosConfigs that the checks rest on.</summary>
    public class ConfigTests
    {
        [Fact]
        public void ReadConfigs_codes_for_missing_unreadable_and_incomplete_files()
        {
            // Machine makes a fresh copy the current folder, so deleting configs.txt touches only
            // this copy. Each later new Machine() starts again from the sample.
            Machine m = new Machine();
            File.Delete("configs.txt");
            Assert.Equal(101, m.Configs.readConfigs());
            // "3O0" holds a letter O in place of a zero, which must give 102. Removing either
            // required key must give 103.
            Assert.Equal(102, new Machine().Config("BiosVersion", "3O0").Configs.readConfigs());
            Assert.Equal(103, new Machine().Config("VBiosType", null).Configs.readConfigs());
            Assert.Equal(103, new Machine().Config("VBiosROM_0", null).Configs.readConfigs());
        }

        [Fact]
        public void ReadConfigs_strips_V_names_roms_and_keeps_indexes_in_range_up_to_a_gap()
        {
            Machine m = new Machine().Config("ReleaseVersion", "v2.0.1").Config("VGAVersion", "V31.0.1.2")
                .Config("VBiosROM_1", "vb1.001").Config("VBiosHWID_100", "PCI\\A").Config("VBiosHWID_x", "PCI\\B")
                .Config("VBiosHWID_3", "PCI\\C");
            // A VbCount of 2 while VBiosHWID_3 is still stored in entry 3 shows that counting
            // stops at the first missing index, yet later indexes in range are kept. The lines for
            // 100 and x must not cause a failing code.
            Assert.Equal(2, m.Read());
            Assert.Equal("2.0.1", m.Configs.VbReleaseVersion);
            Assert.Equal("31.0.1.2", m.Configs.VbReqVGAVersion);
            Assert.Equal("vb0_ga402x.rom", m.Configs.BiosEntries[0].vbRom);
            // The sample's .rom name reads as not raw, while vb1.001 reads as raw.
            Assert.False(m.Configs.BiosEntries[0].vbIsRawRom);
            Assert.Equal("vb1.001", m.Configs.BiosEntries[1].vbRom);
            Assert.True(m.Configs.BiosEntries[1].vbIsRawRom);
            Assert.Equal("PCI\\C", m.Configs.BiosEntries[3].vbHWID);
        }

        [Fact]
        public void ReadConfigs_takes_a_line_keyed_by_the_board_over_BiosVersion()
        {
            // The key is the board name that Machine writes to the registry. Its value wins over
            // BiosVersion for VbReqBios and is also handed as text to BiosCheckForm.version.
            Machine m = new Machine().Config("GA402X", "315");
            m.Read();
            Assert.Equal(315, m.Configs.VbReqBios);
            Assert.Equal("315", BiosCheckForm.version);
        }

        [Fact]
        public void SetTargetVGA_takes_the_first_device_that_starts_with_a_configured_id()
        {
            // Both devices match a configured id (the next test uses the second one alone), and
            // the first listed wins. CurHWID is the configured id without the &REV part, and the
            // entry found supplies the ROM and its version.
            Machine m = new Machine().Wmi("Win32_PnPSignedDriver",
                "HardWareID=PCI\\VEN_1002&DEV_73EF&SUBSYS_16D21043&REV_C1\nDriverVersion=31.0.1.1\n\n" +
                "HardWareID=PCI\\VEN_1002&DEV_73DF&SUBSYS_16C21043&REV_C3\nDriverVersion=31.0.2.2\n");
            m.Read();
            Assert.Equal(0, m.Configs.setTargetVGA());
            Assert.Equal("PCI\\VEN_1002&DEV_73EF&SUBSYS_16D21043", m.Configs.CurHWID);
            Assert.Equal("vb1_ga402x.rom", m.Configs.VbFlashCmd);
            Assert.Equal("113.4.0.2", m.Configs.VbRomVersion);
            Assert.Equal("31.0.1.1", m.Configs.CurVGAVersion);
        }

        [Fact]
        public void SetTargetVGA_needs_a_driver_version_unless_an_AMD_package_requires_none()
        {
            const string noDriver = "HardWareID=PCI\\VEN_1002&DEV_73DF&SUBSYS_16C21043&REV_C3\n";
            // With VGAVersion removed, the AMD sample needs no DriverVersion. Keeping VGAVersion
            // gives 202 for the missing version, and so does NV even without VGAVersion.
            Machine amd = new Machine().Wmi("Win32_PnPSignedDriver", noDriver).Config("VGAVersion", null);
            amd.Read();
            Assert.Equal(0, amd.Configs.setTargetVGA());
            Machine amdWithVersion = new Machine().Wmi("Win32_PnPSignedDriver", noDriver);
            amdWithVersion.Read();
            Assert.Equal(202, amdWithVersion.Configs.setTargetVGA());
            Machine nv = new Machine().Wmi("Win32_PnPSignedDriver", noDriver).Config("VGAVersion", null).Config("VBiosType", "NV");
            nv.Read();
            Assert.Equal(202, nv.Configs.setTargetVGA());
        }

        [Fact]
        public void CheckTargetBIOS_compares_the_second_field_of_the_board_version()
        {
            Machine m = new Machine();
            m.Configs.VbReqBios = 310;
            // Machine wrote GA402X.310.0, so the second field is 310: requiring 310 passes, and
            // requiring 311 gives 301.
            Assert.Equal(0, m.Configs.checkTargetBIOS());
            m.Configs.VbReqBios = 311;
            Assert.Equal(301, m.Configs.checkTargetBIOS());
            Machine.Bios("GA402X", "GA402X");
            // With no second field, CurBios becomes 1, which is below 311.
            Assert.Equal(301, m.Configs.checkTargetBIOS());
            Assert.Equal(1, m.Configs.CurBios);
            Machine.Bios("GA402X", "GA402X.3l0.0");
            // A letter l in place of 1 makes the field unreadable and gives 302. With 1 required,
            // the same version gives 0.
            Assert.Equal(302, m.Configs.checkTargetBIOS());
            m.Configs.VbReqBios = 1;
            Assert.Equal(0, m.Configs.checkTargetBIOS());
        }

        [Fact]
        public void CheckTargetVGA_lets_the_first_differing_field_decide()
        {
            Machine m = new Machine();
            VBiosConfigs c = m.Configs;
            c.VbReqVGAVersion = "26.9.200";
            c.CurVGAVersion = "26.20.100";
            // Fields compare as numbers from the left, so 20 > 9 decides and it passes although
            // 100 < 200. As text, "20" would sort before "9".
            Assert.Equal(0, c.checkTargetVGA());
            c.CurVGAVersion = "26.9.200";
            Assert.Equal(0, c.checkTargetVGA());
            c.CurVGAVersion = "26.9.199";
            Assert.Equal(402, c.checkTargetVGA());
            c.CurVGAVersion = "26.9";
            Assert.Equal(401, c.checkTargetVGA());
            c.CurVGAVersion = "26.x.200";
            Assert.Equal(403, c.checkTargetVGA());
            c.VbReqVGAVersion = "0.0.0.0";
            Assert.Equal(0, c.checkTargetVGA());
        }

        [Fact]
        public void CheckUptodate_compares_AMD_versions_by_field_and_NV_versions_as_numbers()
        {
            VBiosConfigs c = new Machine().Configs;
            c.VbType = "AMD";
            c.VbRomVersion = "113.3.2.1";
            c.CurVbVersion = "113.3.2.1";
            Assert.Equal(1, c.checkUptodate());
            c.CurVbVersion = "113.10.0.0";
            // Compared field by field, 113.10 is newer than 113.3. Five fields give 701 and three
            // give 702.
            Assert.Equal(1, c.checkUptodate());
            c.CurVbVersion = "113.3.1.9";
            Assert.Equal(0, c.checkUptodate());
            c.CurVbVersion = "113.2.9.9.9";
            Assert.Equal(701, c.checkUptodate());
            c.CurVbVersion = "113.3.2";
            Assert.Equal(702, c.checkUptodate());
            c.VbType = "NV";
            c.VbRomVersion = "10000";
            c.CurVbVersion = "9500";
            // As text, "9500" sorts after "10000", so the asserted 0 shows a numeric comparison.
            // "95.00" is not a whole number and gives 702.
            Assert.Equal(0, c.checkUptodate());
            c.CurVbVersion = "10000";
            Assert.Equal(1, c.checkUptodate());
            c.CurVbVersion = "95.00";
            Assert.Equal(702, c.checkUptodate());
        }
    
        [Fact]
        public void AMD_driver_tool_codes_for_a_missing_inf_and_a_missing_tool()
        {
            Machine m = new Machine();
            m.Read();
            // The sample packages folder holds amdtools.inf and devcon64.exe, so both steps give 0
            // at first.
            Assert.Equal(0, m.Configs.insallSDriver());
            Assert.Equal(0, m.Configs.removeSDriver());
            File.Delete(Path.Combine(m.Dir, "packages", "amdtools.inf"));
            Assert.Equal(1002, m.Configs.insallSDriver());
            File.Delete(Path.Combine(m.Dir, "packages", "devcon64.exe"));
            // With the tool also gone, install gives 1003 and removal gives 1103. NV skips the
            // driver step and gives 0 even with both files gone.
            Assert.Equal(1003, m.Configs.insallSDriver());
            Assert.Equal(1103, m.Configs.removeSDriver());
            m.Configs.VbType = "NV";
            Assert.Equal(0, m.Configs.insallSDriver());
        }
    }
}
