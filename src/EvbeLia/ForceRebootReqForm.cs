using System;
using System.Windows.Forms;
using System.Drawing;


namespace EvbeLia
{
    public partial class ForceRebootReqForm : Form
    {
        // Holds result of popup dialogue.
        public static int results = 1;

        // For form positioning purposes.
        private bool dragging;
        private Point offset;

        // This is the function to initiate the pop-up box.
        public ForceRebootReqForm()
        {
            results = 0;
            InitializeComponent();
        }


        /// <summary>
        /// Remembers where the user pressed the mouse
        /// so that the borderless form can be dragged
        /// during runtime
        /// </summary>
        private void ForceRebootReqForm_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            offset = new Point(e.X, e.Y);
        }

        private void ForceRebootReqForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                Point ConvertedPoint = PointToScreen(e.Location);
                // offset is where the press landed inside the control, so subtracting it keeps
                // that point under the cursor; a press at (20,10) with the cursor at screen
                // (500,300) gives Location (480,290).
                Location = new Point(ConvertedPoint.X - offset.X, ConvertedPoint.Y - offset.Y);
            }
        }

        private void ForceRebootReqForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Without this reset the form keeps following the cursor after the button is released.
            dragging = false;
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            // label1 gets its own mouse events, so it repeats the form's drag handling to let the
            // user drag by the text as well.
            dragging = true;
            offset = new Point(e.X, e.Y);
        }

        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                Point ConvertedPoint = PointToScreen(e.Location);
                Location = new Point(ConvertedPoint.X - offset.X, ConvertedPoint.Y - offset.Y);
            }
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        // Minimize the form to the task bar
        private void button3_Click(object sender, EventArgs e)
        {
            // Minimizing leaves the dialog open and results unchanged.
            WindowState = FormWindowState.Minimized;
        }

        // Yes
        private void button1_Click(object sender, EventArgs e)
        {
            // results is static and set to 0 by each new form, so a close that bypasses both
            // buttons aborts.
            results = 1;
            Close();
        }

        // No
        private void button2_Click(object sender, EventArgs e)
        {
            results = 0;
            Close();
        }

        // Always bring this form to front.
        void ForceRebootReqForm_Shown(object sender, EventArgs e)
        {
            BringToFront();
            TopMost = true;
            Focus();
            TopMost = true;
        }


        // When this form loads, we need to check the localization of the machine and display the correct language on the dialog messages presented. 
        void ForceRebootReqForm_Load(object sender, EventArgs e)
        {
            BringToFront();
            TopMost = true;

            // Set the dialog messages
            string ReturnedMessage;
            string Yes;
            string No;

            // Here we determine the language and set the correct dialog strings.

            int dotNetCulture = System.Windows.Forms.Application.CurrentCulture.LCID;

            // LCIDs 1028 (zh-TW) and 3076 (zh-HK) get Traditional Chinese and 2052 (zh-CN)
            // Simplified; other Chinese LCIDs, such as zh-SG, fall through to English.
            switch (dotNetCulture)
            {
                case 1028:
                    ReturnedMessage = "警示\n\n為了讓您有更好的客戶體驗，您的機台將在 MyBriveria 更新後重新啟動。\n\n按 [確認] 繼續 VBIOS 升級程式。\n按 [取消] 取消 VBIOS 升級程式。";
                    Yes = "確認";
                    No = "取消";
                    break;
                case 2052:
                    ReturnedMessage = "警示\n\n为了让您有更好的客户体验，您的电脑将在 MyBriveria 更新后重新启动。\n\n按 [确认] 继续 VBIOS 升级程序。\n按 [取消] 取消 VBIOS 升级程序。";
                    Yes = "确认";
                    No = "取消";
                    break;
                case 3076:
                    ReturnedMessage = "警示\n\n為了讓您有更好的客戶體驗，您的機台將在 MyBriveria 更新後重新啟動。\n\n按 [確認] 繼續 VBIOS 升級程式。\n按 [取消] 取消 VBIOS 升級程式。";
                    Yes = "確認";
                    No = "取消";
                    break;
                default:
                    // All other cultures get the EN dialog.
                    ReturnedMessage = "Warning\n\nIn order to receive the best user experience, your machine will restart after the MyBRIVERIA update.\n\n[Ok] To contine VBIOS upgrade process\n[Cancel] To cancel VBIOS upgrade process.";
                    Yes = "Ok";
                    No = "Cancel";
                    break;
            }

            // Now set those strings to the form.
            label1.Text = ReturnedMessage;
            // Every switch branch assigns all three strings, which the compiler requires before
            // they are read here.
            button1.Text = Yes;
            button2.Text = No;

        }
    }
}
