/*
 * Reads a key=value configuration of video BIOS images, matches one entry against the display
 * hardware that WMI reports, and checks the system BIOS, graphics driver and video BIOS versions
 * against the configured requirements. readConfigs fills the shared fields and the BiosEntries
 * table first. setTargetVGA then copies the matching entry into CurHWID, VbFlashCmd, VbRomVersion
 * and VbIsRawRom and reads CurVGAVersion, which checkTargetVGA and checkUptodate compare. For AMD
 * and XGAMD types a helper driver is installed and removed by running devcon64.exe from the
 * packages folder. Most steps return 0 on success and a distinct numeric code otherwise, and log
 * through AsLog to the console and a log file.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Management;
using Microsoft.Win32;
using System.ComponentModel;
using System.Threading.Tasks;
using EvbeLia;

/// <summary>
/// State is built up by the calls in order: the fields written by readConfigs and setTargetVGA are
/// the inputs of the check methods, so a check called before them compares against the initial
/// default values.
/// </summary>
class VBiosConfigs
{
    /// <summary>
    /// Folder beside the executable that holds devcon64.exe and amdtools.inf for the driver install
    /// and remove steps; configs.txt is not read from here.
    /// </summary>
    public string myPath = System.Windows.Forms.Application.StartupPath + "\\packages";
    public string VbConfig = "configs.txt";
    public string VbReleaseVersion = "0.0.0";
    public string VbType = "UNKNOWN";
    /// <summary>
    /// ECConfig and WMIConfig become 1 only when configs.txt gives exactly the value 1, and this
    /// class never sets them back to 0.
    /// </summary>
    public int ECConfig = 0;
    public int WMIConfig = 0;
    public int VbCount = 0;
    public Boolean VbIsRawRom = false;
    public string CurVbVersion = "0.0.0.0.0";
    public string VbRomVersion = "0.0.0.0.0";
    public string CurHWID = "UNKNOWN";
    public string VbRomHWID = "UNKNOWN";
    public string VbFlashCmd = "";
    /// <summary>
    /// CurBios and VbReqBios hold the second dotted field of the system BIOS version and the
    /// required one; a required value of 1 makes checkTargetBIOS skip the check.
    /// </summary>
    public int CurBios = 1;
    public int VbReqBios = 1;
    public string CurVGAVersion = "0.0.0.0";
    public string VbReqVGAVersion = "0.0.0.0";
    public string SDriverCmd = "";
    public string SDriverUninstCmd = "";
    public string ProductName = "UNKNOWN";
    public StreamWriter LogWriter;

    /// <summary>
    /// Indexed by the number after the underscore in the VBiosHWID_n, VBiosVersion_n and VBiosROM_n
    /// keys, so index n gathers the three values for one image; indices outside 0..99 are ignored.
    /// </summary>
    public VBiosInfo[] BiosEntries = new VBiosInfo[100];


    /// <summary>
    /// Logs to the writer the caller supplies; this class never closes it.
    /// </summary>
    public VBiosConfigs(StreamWriter aslog)
    {
        for (int i = 0; i < BiosEntries.Length; i++)
            BiosEntries[i] = new VBiosInfo();
        this.LogWriter = aslog;
    }
    public VBiosConfigs()
    {
        for (int i = 0; i < BiosEntries.Length; i++)
            BiosEntries[i] = new VBiosInfo();
        // Appends to a fixed log file. Opening throws if the folder is missing or not writable,
        // and this class never closes the writer.
        this.LogWriter = File.AppendText("C:\\Windows\\Log\\BriveriaVbInst.txt");
    }
    /// <summary>
    /// Parses configs.txt line by line into the fields and BiosEntries, logs what was read, and
    /// returns 0, 101 when the file is missing, 102 when reading or parsing throws, or 103 when a
    /// required value was not supplied. Later lines override earlier ones for the same key.
    /// </summary>
    public int readConfigs()
    {
        int j;
        int result = 0;
        string productName = "UNKNOWN";
        try
        {
            // Registry.GetValue returns null when the key is absent, so ToString throws and the
            // catch leaves productName as UNKNOWN. The board name is later matched against
            // configuration keys.
            productName = Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\BIOS", "BaseBoardProduct", "UNKNOWN").ToString();
        }
        catch (Exception e)
        {

        }
        try
        {
            AsLog("Open configs.txt", LogWriter);
            // The path is relative, so the file is looked up in the process's current directory,
            // not in myPath. A missing file yields 101 and any other failure yields 102. The
            // reader is closed when the try block is left.
            using StreamReader rfile1 = File.OpenText(VbConfig);
            string line = null;

            while ((line = rfile1.ReadLine()) != null)
            {
                // Splits on every '=', so only the part between the first and second '=' is used:
                // the line a=b=c gives the value b. Lines without '=' are skipped.
                string[] tmpArray = line.Split('=');

                if (tmpArray.Length > 1)
                {
                    if (tmpArray[0].Equals("ReleaseVersion"))
                    {
                        string version = tmpArray[1];
                        VbReleaseVersion = version;

                        // A leading V or v is dropped, so V1.2.3 becomes 1.2.3. Keys themselves
                        // are compared case-sensitively.
                        if (version.StartsWith("V") || VbReleaseVersion.StartsWith("v"))
                            VbReleaseVersion = VbReleaseVersion.Substring(1);
                    }

                    if (tmpArray[0].Equals("VBiosType"))
                        VbType = tmpArray[1];

                    if (tmpArray[0].Equals("ECConfig") && tmpArray[1].Equals("1"))
                        ECConfig = 1;

                    if (tmpArray[0].Equals("WMIConfig") && tmpArray[1].Equals("1"))
                        WMIConfig = 1;

                    if (tmpArray[0].Equals("BiosVersion"))
                    {
                        // A non-numeric value throws FormatException, which ends the whole read in
                        // the outer catch with 102. The same text is also handed to
                        // BiosCheckForm.version.
                        VbReqBios = int.Parse(tmpArray[1]);
                        BiosCheckForm.version = tmpArray[1];
                    }

                    if (tmpArray[0].Equals("VGAVersion"))
                    {
                        string version = tmpArray[1];
                        VbReqVGAVersion = version;

                        if (version.StartsWith("V") || VbReqVGAVersion.StartsWith("v"))
                            VbReqVGAVersion = VbReqVGAVersion.Substring(1);
                    }
                    if (tmpArray[0].StartsWith("VBiosHWID_"))
                    {

                        string[] tmp = tmpArray[0].Split('_');
                        int arrayIndex = -1;

                        if (tmp.Length >= 2)
                        {
                            try
                            {
                                // VBiosHWID_3 gives index 3. An unparsable suffix is logged and
                                // leaves -1, so the line is ignored. A suffix too large for int
                                // throws OverflowException, which this catch does not take, so the
                                // read ends with 102.
                                arrayIndex = int.Parse(tmp[1]);
                            }
                            catch (FormatException)
                            {
                                Console.WriteLine("Unable to parse '{0}'", tmp[1]);
                            }

                            if (arrayIndex >= 0 && arrayIndex < BiosEntries.Length)
                                BiosEntries[arrayIndex].vbHWID = tmpArray[1];
                        }
                    }

                    if (tmpArray[0].StartsWith("VBiosVersion_"))
                    {

                        string[] tmp = tmpArray[0].Split('_');
                        int arrayIndex = -1;

                        if (tmp.Length >= 2)
                        {
                            try
                            {
                                arrayIndex = int.Parse(tmp[1]);
                            }
                            catch (FormatException)
                            {
                                Console.WriteLine("Unable to parse '{0}'", tmp[1]);
                            }

                            if (arrayIndex >= 0 && arrayIndex < BiosEntries.Length)
                                BiosEntries[arrayIndex].vbRomVersion = tmpArray[1];
                        }
                    }

                    if (tmpArray[0].StartsWith("VBiosROM_"))
                    {
                        string[] tmp = tmpArray[0].Split('_');
                        int arrayIndex = -1;

                        if (tmp.Length >= 2)
                        {
                            try
                            {
                                arrayIndex = int.Parse(tmp[1]);
                            }
                            catch (FormatException)
                            {
                                Console.WriteLine("Unable to parse '{0}'", tmp[1]);
                            }

                            if (arrayIndex >= 0 && arrayIndex < BiosEntries.Length)
                            {
                                BiosEntries[arrayIndex].vbRom = tmpArray[1];

                                // Names ending in 001 or rom are kept and flagged raw; anything
                                // else gets .rom appended, so vga_a becomes vga_a.rom. The test is
                                // case-sensitive, so X.ROM becomes X.ROM.rom.
                                if (BiosEntries[arrayIndex].vbRom.EndsWith("001") || BiosEntries[arrayIndex].vbRom.EndsWith("rom"))
                                    BiosEntries[arrayIndex].vbIsRawRom = true;
                                else
                                    BiosEntries[arrayIndex].vbRom += ".rom";
                            }
                        }
                    }

                    // A key equal to the board product name sets the required BIOS level.
                    // BiosVersion writes the same fields, so whichever of the two lines comes
                    // later in the file wins.
                    if (tmpArray[0].Equals(productName))
                    {
                        VbReqBios = int.Parse(tmpArray[1]);
                        BiosCheckForm.version = tmpArray[1];
                    }
                }
            }
        }
        catch (Exception e)
        {
            if (e is FileNotFoundException)
            {
                AsLog("ERROR configs.txt Not Found", LogWriter);
                result = 101;
            }
            else
            {
                AsLog("ERROR problem reading configs.txt ", LogWriter);
                result = 102;
            }
            AsLog(e.StackTrace.ToString(), LogWriter);
            return result;
        }
        AsLog("=================================", LogWriter);
        AsLog(string.Format("ProductName: {0}", productName), LogWriter);
        AsLog("---------------------------------", LogWriter);
        AsLog(string.Format("VbReleaseVersion: {0}", VbReleaseVersion), LogWriter);
        AsLog(string.Format("VbType: {0}", VbType), LogWriter);
        AsLog(string.Format("VbReqBios: {0}", VbReqBios), LogWriter);
        AsLog(string.Format("VbReqVGAVersion: {0}", VbReqVGAVersion), LogWriter);
        AsLog("---------------------------------", LogWriter);
        // Counts entries from index 0 up to the first one whose hardware ID is still "UNKNOWN", so
        // a gap in the VBiosHWID_n numbering hides every entry after it from VbCount and from
        // setTargetVGA. The j + 1 >= BiosEntries.Length check stops the loop before it reads past
        // the 100-slot array when every slot is filled.
        for (j = 0; !BiosEntries[j].vbHWID.Equals("UNKNOWN"); j++)
        {
            VbCount += 1;
            AsLog(string.Format("VbRomHWID{0}: {1}", j, BiosEntries[j].vbHWID), LogWriter);
            AsLog(string.Format("VbRomVersion{0}: {1}", j, BiosEntries[j].vbRomVersion), LogWriter);
            AsLog(string.Format("VbFlashCmd{0}: {1}", j, BiosEntries[j].vbRom), LogWriter);
            AsLog("---------------------------------", LogWriter);
            if (j + 1 >= BiosEntries.Length)
                break;
        }
        AsLog("=================================", LogWriter);
        // Only entry 0 and the global values are validated, by comparing them with these
        // placeholder strings. A file that supplies them returns 0 even if later entries are
        // incomplete.
        if (VbReleaseVersion.Equals("0.0.0") || VbType.Equals("UNKNOWN") || BiosEntries[0].vbHWID.Equals("UNKNOWN") || BiosEntries[0].vbRomVersion.Equals("0.0.0.0.0") || BiosEntries[0].vbRom.Equals("UNKNOWN"))
        {
            AsLog("ERROR problem reading the data from configs.txt", LogWriter);
            result = 103;
        }
        return result;
    }

    /// <summary>
    /// Finds the first signed-driver device whose hardware ID starts with a configured vbHWID and
    /// copies that entry into the current-target fields. Returns 0 on a match and 202 when nothing
    /// matches, which includes a VbCount of 0.
    /// </summary>
    public int setTargetVGA()
    {
        int i;
        Boolean gpuFound = false;
        int result = 0;
        try
        {
            string queryStr = "Select * from Win32_PnPSignedDriver Where HardWareID != NULL And DriverVersion != NULL";
            // For AMD types with no required driver version the DriverVersion filter is dropped,
            // so devices without a driver version can still match.
            if (VbType.Equals("AMD") || VbType.Equals("XGAMD"))
            {
                if (VbReqVGAVersion.Equals("0.0.0.0"))
                {
                    AsLog(string.Format("HWID: {0} is found", CurHWID), LogWriter);
                    queryStr = "Select * from Win32_PnPSignedDriver Where HardWareID != NULL";
                }
            }
            var searcher1 = new ManagementObjectSearcher(queryStr);
            ManagementObjectCollection moCollection1 = searcher1.Get();

            var foundFlag = false;
            foreach (ManagementObject videoController in moCollection1)
            {
                if (foundFlag == true)
                    break;

                // Entries are tried in index order for each device, so when one device matches
                // several prefixes the lowest index wins. The first device in WMI order that
                // matches any entry ends the search.
                for (i = 0; i < VbCount; i++)
                {
                    // A prefix match, so a shorter configured ID matches every hardware ID that
                    // begins with it.
                    if (videoController["HardWareID"].ToString().StartsWith(BiosEntries[i].vbHWID))
                    {
                        // The driver version is read only when checkTargetVGA will compare it:
                        // always for non-AMD types, and for AMD types only when a required version
                        // is configured.
                        if (((VbType.Equals("AMD") || VbType.Equals("XGAMD")) && !VbReqVGAVersion.Equals("0.0.0.0")) || (!VbType.Equals("AMD") && !VbType.Equals("XGAMD")))
                        {
                            CurVGAVersion = videoController["DriverVersion"].ToString();
                            AsLog(string.Format("VGAVersion: {0}", CurVGAVersion), LogWriter);
                        }

                        CurHWID = BiosEntries[i].vbHWID;
                        VbFlashCmd = BiosEntries[i].vbRom;
                        VbRomVersion = BiosEntries[i].vbRomVersion;
                        VbIsRawRom = BiosEntries[i].vbIsRawRom;
                        gpuFound = true;
                        AsLog(string.Format("HWID: {0} is found", CurHWID), LogWriter);
                        AsLog(string.Format("TargetID: {0}", i), LogWriter);
                        foundFlag = true;
                        break;
                    }
                }

            }

        }
        catch (Exception exp)
        {
            AsLog("ERROR check Win32_PnPSignedDriver fail", LogWriter);
            AsLog(exp.StackTrace.ToString(), LogWriter);
            result = 201;
        }


        // Runs after the catch, so a WMI failure before any match is logged as 201 but returned as
        // 202.
        if (!gpuFound)
        {
            AsLog("ERROR HWID not found", LogWriter);
            result = 202;
        }

        return result;
    }

    /// <summary>
    /// Returns 0 when no BIOS level is required or the current level is high enough, 301 when it is
    /// lower, and 302 when the registry read or the parse fails.
    /// </summary>
    public int checkTargetBIOS()
    {

        if (VbReqBios == 1)
            return 0;

        int result = 0;

        try
        {
            string fullBIOSVersion = Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\BIOS", "BIOSVersion", "0.0").ToString();
            AsLog(string.Format("Full BIOS Version : {0}", fullBIOSVersion), LogWriter);

            // The level is the second dot-separated field: ABC.310.0 gives 310, and a value
            // without a dot counts as level 1. A non-numeric field throws and yields 302.
            string[] tmpArray = fullBIOSVersion.Split('.');

            if (tmpArray.Length > 1)
            {
                this.CurBios = int.Parse(tmpArray[1]);
                AsLog(string.Format("BIOS Version: {0}", this.CurBios), LogWriter);
            }
            else
                CurBios = 1;

            if (this.CurBios < this.VbReqBios)
            {
                AsLog(string.Format("WARNING BIOS Version: {0} < Req BIOS Version: {1}", this.CurBios, this.VbReqBios), LogWriter);
                result = 301;
            }
        }
        catch (Exception exp)
        {
            AsLog("ERROR checkTargetBIOS fail", LogWriter);
            AsLog(exp.StackTrace.ToString(), LogWriter);
            result = 302;
        }
        return result;
    }

    /// <summary>
    /// Compares CurVGAVersion, set by setTargetVGA, with the required driver version field by field
    /// as integers. Returns 0 when no version is required or the driver is equal or newer, 401 when
    /// the field counts differ, 402 when it is older and 403 on a non-numeric field.
    /// </summary>
    public int checkTargetVGA()
    {
        if (VbReqVGAVersion.Equals("0.0.0.0"))
            return 0;

        int result = 0;
        try
        {
            Boolean uptodate = false;
            string[] reqArray = VbReqVGAVersion.Split('.');
            string[] vgaArray = CurVGAVersion.Split('.');

            if (reqArray.Length != vgaArray.Length)
            {
                AsLog("ERROR checkTargetVGA unknown version format", LogWriter);
                result = 401;
            }
            else
            {
                for (int i = 0; i < reqArray.Length; i++)
                {
                    if (int.Parse(vgaArray[i]) > int.Parse(reqArray[i]))
                    {
                        AsLog("VGA Version matches the requirement", LogWriter);
                        uptodate = true;
                        break;
                    }

                    if (int.Parse(vgaArray[i]) < int.Parse(reqArray[i]))
                    {

                        uptodate = false;
                        break;
                    }

                    if (i == (reqArray.Length - 1))
                    {
                        AsLog("VGA Version matches the requirement", LogWriter);
                        uptodate = true;
                    }
                }

            }

            // The result == 0 test keeps 401 from being replaced by 402.
            if (!uptodate && result == 0)
            {
                AsLog("WARNING VGA Version doesn't match the requirement", LogWriter);
                result = 402;
            }

        }
        catch (Exception exp)
        {
            AsLog("ERROR checkTargetVGA fail", LogWriter);
            AsLog(exp.StackTrace.ToString(), LogWriter);
            result = 403;
        }
        return result;

    }

    /// <summary>
    /// For AMD and XGAMD types, installs the helper device from amdtools.inf with devcon64.exe and
    /// returns 0, 1002 on a nonzero exit code or 1003 when the process cannot be started. Other
    /// types return 0 and run nothing.
    /// </summary>
    public int insallSDriver()
    {
        int result = 0;
        if (VbType.Equals("AMD") || VbType.Equals("XGAMD"))
        {
            AsLog("Install AMD Special Driver", LogWriter);

            try
            {
                Process installProcess = new Process();
                installProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                installProcess.StartInfo.CreateNoWindow = true;
                installProcess.StartInfo.UseShellExecute = false;
                installProcess.StartInfo.RedirectStandardOutput = true;
                installProcess.StartInfo.FileName = myPath + "\\devcon64.exe";
                AsLog(myPath + "\\devcon64.exe", LogWriter);
                // The inf path is quoted because myPath comes from the install folder and may
                // contain spaces.
                installProcess.StartInfo.Arguments = "install " + "\"" + myPath + "\\amdtools.inf\"" + " *AMDTOOLSDEV";
                AsLog("install " + myPath + "\\amdtools.inf" + " *AMDTOOLSDEV", LogWriter);
                installProcess.Start();
                // Standard output is read asynchronously before waiting, so the child cannot block
                // on a full pipe while WaitForExit runs. The text is logged only after a zero exit
                // code.
                Task<string> installOutput = installProcess.StandardOutput.ReadToEndAsync();

                // The install process gets 20 s before it is killed with code 1001. The remove
                // process gets 10 s; its timeout reports 1101 and its nonzero exit 1102.
                if (!installProcess.WaitForExit(20000))
                {
                    AsLog("ERROR Install AMD Special Driver timeout", LogWriter);
                    installProcess.Kill();
                    result = 1001;
                }
                else
                {
                    if (installProcess.ExitCode != 0)
                    {
                        AsLog(string.Format("ERROR Install AMD Special Driver fail: {0}", installProcess.ExitCode), LogWriter);
                        result = 1002;
                    }
                    else
                        AsLog(installOutput.Result, LogWriter);
                }
            }
            catch (Exception e)
            {
                // Process.Start throws Win32Exception when the executable cannot be found or run.
                if (e is Win32Exception)
                    AsLog("ERROR AMD Special Driver Installer not found", LogWriter);
                else
                    AsLog("ERROR AMD Special Driver Installer Exception", LogWriter);

                AsLog(e.StackTrace.ToString(), LogWriter);
                result = 1003;
            }
        }

        return result;
    }

    /// <summary>
    /// Mirrors the install step but removes the *AMDTOOLSDEV device. Other types return 0, and a
    /// failure to start returns 1103.
    /// </summary>
    public int removeSDriver()
    {
        int result = 0;
        if (VbType.Equals("AMD") || VbType.Equals("XGAMD"))
        {
            AsLog("Remove AMD Special Driver", LogWriter);

            try
            {
                Process removeProcess = new Process();
                removeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                removeProcess.StartInfo.CreateNoWindow = true;
                removeProcess.StartInfo.UseShellExecute = false;
                removeProcess.StartInfo.RedirectStandardOutput = true;
                removeProcess.StartInfo.FileName = myPath + "\\devcon64.exe";
                AsLog(myPath + "\\devcon64.exe", LogWriter);
                removeProcess.StartInfo.Arguments = "remove *AMDTOOLSDEV";
                AsLog("remove " + "*AMDTOOLSDEV", LogWriter);
                removeProcess.Start();
                Task<string> removeOutput = removeProcess.StandardOutput.ReadToEndAsync();

                if (!removeProcess.WaitForExit(10000))
                {
                    AsLog("ERROR Remove AMD Special Driver timeout", LogWriter);
                    removeProcess.Kill();
                    result = 1101;
                }
                else
                {
                    if (removeProcess.ExitCode != 0)
                    {
                        AsLog(string.Format("ERROR Remove AMD Special Driver fail: {0}", removeProcess.ExitCode), LogWriter);
                        result = 1102;
                    }
                    else
                        AsLog(removeOutput.Result, LogWriter);
                }
            }
            catch (Exception e)
            {
                if (e is Win32Exception)
                    AsLog("ERROR AMD Special Driver Remover not found", LogWriter);
                else
                    AsLog("ERROR AMD Special Driver Remover Exception", LogWriter);

                AsLog(e.StackTrace.ToString(), LogWriter);
                result = 1103;
            }
        }

        return result;
    }

    /// <summary>
    /// Returns 1 when CurVbVersion is equal to or newer than VbRomVersion, 0 when older, 701 for
    /// mismatched AMD version formats and 702 when parsing fails. CurVbVersion must already hold
    /// the installed version in the same format; this class only gives it a default.
    /// </summary>
    public int checkUptodate()
    {
        int result = 0;
        try
        {
            if (VbType.Equals("AMD") || VbType.Equals("XGAMD"))
            {
                Boolean uptodate = false;
                string[] reqArray = VbRomVersion.Split('.');
                string[] curArray = CurVbVersion.Split('.');

                // The format error sets 701, but the loop below still runs. An IndexOutOfRange or
                // parse exception then replaces it with 702; an up-to-date result gives 1 only
                // when no error was set before.
                if (reqArray.Length != curArray.Length || reqArray.Length < 2)
                {
                    AsLog("ERROR checkUptodate unknown AMD VBios Version format", LogWriter);
                    result = 701;
                }

                for (int i = 0; i < reqArray.Length; i++)
                {
                    // For AMD types the dotted fields are compared as integers and the first
                    // difference decides: 1.2.3.4.5 against 1.2.4.0.0 is older at the third field
                    // and gives 0.
                    if (int.Parse(curArray[i]) > int.Parse(reqArray[i]))
                    {
                        AsLog("AMD VBIOS is uptodate", LogWriter);
                        uptodate = true;
                        break;
                    }

                    if (int.Parse(curArray[i]) < int.Parse(reqArray[i]))
                    {
                        uptodate = false;
                        break;
                    }

                    if (i == (reqArray.Length - 1))
                        uptodate = true;
                }

                if (uptodate && result == 0)
                    result = 1;
            }
            else
            if (long.Parse(CurVbVersion) >= long.Parse(VbRomVersion))
                result = 1;

        }
        catch (Exception exp)
        {
            AsLog("ERROR checkUptodate fail", LogWriter);
            AsLog(exp.StackTrace.ToString(), LogWriter);
            result = 702;
        }
        return result;
    }

    /// <summary>
    /// Writes the message to the console and, with a local-time timestamp in brackets, to the given
    /// writer. Flushing after every line keeps the log file complete if the process ends or is
    /// killed.
    /// </summary>
    public void AsLog(string logMessage, StreamWriter w)
    {
        Console.WriteLine(logMessage);
        DateTime now = DateTime.Now;
        w.Write("[{0}]", now);
        w.WriteLine("{0}", logMessage);
        w.Flush();

    }
}
