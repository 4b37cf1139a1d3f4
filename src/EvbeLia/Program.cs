using System;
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
            Application.EnableVisualStyles();
            return Run(new VBiosConfigs(), args);
        }

        internal static int Run(VBiosConfigs configs, string[] args)
        {
            RestartForm.forcerestart = Array.IndexOf(args, "-forcerestart") >= 0;

            int code = configs.readConfigs();
            InstallFail.VbType = configs.VbType;
            InstallingForm.isNV = configs.VbType.Equals("NV") || configs.VbType.Equals("XGNV");

            if (code == 0)
                code = configs.setTargetVGA();
            if (code == 0)
            {
                code = configs.checkTargetBIOS();
                if (code == 301)
                {
                    Application.Run(new BiosCheckForm());
                    return code;
                }
            }
            if (code == 0)
                code = configs.checkTargetVGA();
            if (code != 0)
                return Fail(code);
            return 0;
        }

        private static int Fail(int code)
        {
            InstallFail.errorNum = code;
            Application.Run(new InstallFail());
            return code;
        }
    }
}
