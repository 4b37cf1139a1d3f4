/*
 * Plain holder whose four public fields start as "UNKNOWN", "0.0.0.0.0" and false.
 */
using System;

class VBiosInfo
{
    public String vbHWID;
    public String vbRom;
    public String vbRomVersion;
    public Boolean vbIsRawRom;
    public VBiosInfo()
    {
        vbHWID = "UNKNOWN";
        vbRom = "UNKNOWN";
        vbRomVersion = "0.0.0.0.0";
        vbIsRawRom = false;
    }
}
