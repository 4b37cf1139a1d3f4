/*
 * Shows a borderless, draggable, topmost window with a "VBIOS is installing" message in the
 * current culture's language, and closes it when a shared progress value finishes. Other code
 * writes the static progress field, and sets isNV before Load. On Load, a background thread polls
 * progress every 500 ms, copies it into the bar, and closes the form once the bar reads 100 or the
 * field is -1. Mouse handlers on both the form and its label move the window while a button is
 * held. The only button minimizes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace EvbeLia
{
    public class InstallingForm : Form
    {
        /// <summary>
        /// Written by other code and read by the listener thread without any locking; 0 to 100
        /// drive the bar, and -1 makes the listener close the form.
        /// </summary>
        public static int progress = 0;

        private Thread trd;

        /// <summary>
        /// True from a mouse-down on the form or label until the matching mouse-up; the move
        /// handlers only reposition the window while it is set.
        /// </summary>
        private bool dragging;

        /// <summary>
        /// Read once in Load: when true the progress bar is taken off the form, but the listener
        /// still feeds and polls the detached bar.
        /// </summary>
        public static bool isNV = true;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.ProgressBar progressBar1;

        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Cursor position at mouse-down, in the coordinates of whichever control was pressed.
        /// </summary>
        private Point offset;

        private Container components;

        public InstallingForm()
        {
            // If InitializeComponent throws, the finally block disposes the half-built form before
            // the exception leaves the constructor.
            bool initialized = false;
            try
            {
                InitializeComponent();
                // Disabled so the listener thread can set progressBar1.Value and call Close
                // without WinForms raising its cross-thread InvalidOperationException.
                CheckForIllegalCrossThreadCalls = false;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Called only from Dispose(true); releases the container if one was assigned.
        /// </summary>
        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Runs on the thread started in Load and ends by closing the form. Example: progress going
        /// 0, 40, 100 sets the bar to 0, 40 and 100, the loop stops, then it waits and closes. If
        /// progress is already -1 when the thread starts, the loop is skipped.
        /// </summary>
        private void ThreadProgressBarListenerTask()
        {
            if (InstallingForm.progress != -1)
            {
                do
                {
                    // A value above the bar's range makes this setter throw on the background
                    // thread; -1, set after the loop test, shows as 0 until the test ends the loop.
                    // The loop tests the bar rather than the field, so progress must land exactly
                    // on 100 to end it.
                    this.progressBar1.Value = Math.Max(InstallingForm.progress, 0);
                    Thread.Sleep(500);
                }
                while (this.progressBar1.Value != 100 && InstallingForm.progress != -1);
            }
            // Keeps the last bar value on screen for half a second before the window closes.
            Thread.Sleep(500);
            Console.WriteLine("Closing InstallingForm ");
            this.Close();
        }

        /// <summary>
        /// Builds the three controls, takes their text, size and placement from the form's
        /// resources, and wires every handler; progressBar1 is created as a NewProgressBar though
        /// the field is typed ProgressBar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InstallingForm));
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new NewProgressBar();
            this.button2 = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.label1.BackColor = Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.White;
            this.label1.Name = "label1";
            this.label1.MouseDown += new MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseMove += new MouseEventHandler(this.label1_MouseMove);
            this.label1.MouseUp += new MouseEventHandler(this.label1_MouseUp);
            this.progressBar1.BackColor = SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.button2.BackColor = Color.Transparent;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Cursor = Cursors.Hand;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            base.AutoValidate = AutoValidate.Disable;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.button2);
            base.Controls.Add(this.progressBar1);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "InstallingForm";
            base.Load += new EventHandler(this.InstallingForm_Load);
            base.Shown += new EventHandler(this.InstallingForm_Shown);
            base.Paint += new PaintEventHandler(this.InstallingForm_Paint);
            base.MouseDown += new MouseEventHandler(this.InstallingForm_MouseDown);
            base.MouseMove += new MouseEventHandler(this.InstallingForm_MouseMove);
            base.MouseUp += new MouseEventHandler(this.InstallingForm_MouseUp);
            base.ResumeLayout(false);
        }

        private void InstallingForm_Paint(object sender, PaintEventArgs e)
        {
        }

        private void InstallingForm_Load(object sender, EventArgs e)
        {
            if (EvbeLia.InstallingForm.isNV)
            {
                base.Controls.Remove(this.progressBar1);
            }
            this.dragging = false;
            // A background thread does not keep the process alive, so the listener cannot hold up
            // exit if the form is never closed.
            this.trd = new Thread(new ThreadStart(this.ThreadProgressBarListenerTask))
            {
                IsBackground = true
            };
            this.trd.Start();
            base.BringToFront();
            string str = "Installing the VBIOS...\n\nDon't turn off your PC, unplug the power adapter, disconnect any devices, or adjust any settings during the installation process.";
            // Matches the exact LCID of the current culture; several cases share one translation
            // across regional variants, and any LCID not listed keeps the English text above.
            switch (Application.CurrentCulture.LCID)
            {
                case 2052:
                    str = "正在安装 VBIOS...\n\n安装过程中，请勿关闭电脑、拔掉充电器、断开任何连接的设备或调整任何设定。";
                    break;
                case 1028:
                case 3076:
                    str = "正在安裝 VBIOS...\n\n安裝過程中，請勿關閉電腦、拔除充電器、斷開任何連接的裝置或調整任何設定。";
                    break;
                case 1029:
                    str = "Instalace VBIOS ...\n\nBěhem instalace nevypínejte počítač, neodpojujte napájecí adaptér, neodpojujte žádná zařízení ani neupravujte žádná nastavení.";
                    break;
                case 1031:
                case 2055:
                case 3079:
                case 4103:
                case 5127:
                    str = "VBIOS wird installiert...\n\nSchalten Sie Ihren PC nicht aus, ziehen Sie das Netzteil nicht ab, trennen Sie keine Geräte und passen Sie während des Installationsvorgangs keine Einstellungen an.";
                    break;
                case 1034:
                case 2058:
                case 3082:
                case 4106:
                case 5130:
                case 6154:
                case 7178:
                case 8202:
                case 9226:
                case 10250:
                case 11274:
                case 12298:
                case 13322:
                case 14346:
                case 15370:
                case 16394:
                case 17418:
                case 18442:
                case 19466:
                case 20490:
                    str = "Instalando el VBIOS...\n\nNo apague el ordenador, no desenchufe el adaptador de alimentación, no desconecte ningún dispositivo ni cambie ningún ajuste durante la instalación.";
                    break;
                case 1035:
                    str = "Asennetaan VBIOS...\n\nÄlä sammuta tietokonetta, irrota virtalähdettä, irrota mitään laitteita tai säädä mitään asetuksia asennuksen aikana.";
                    break;
                case 1036:
                case 2060:
                case 3084:
                case 4108:
                case 5132:
                    str = "Installation du VBIOS en cours...\n\nN'éteignez pas votre PC, ne débranchez pas l'adaptateur secteur, ne débranchez aucun périphérique et n'ajustez aucun paramètre pendant l'installation.";
                    break;
                case 1040:
                case 2064:
                    str = "Installazione del VBIOS in corso...\n\nNon spegnere il PC, non scollegare l’adattatore di alimentazione, non scollegare alcun dispositivo e non modificare le impostazioni durante la procedura di installazione.";
                    break;
                case 1041:
                    str = "VBIOS のインストール中...\n\nインストールプロセス中は、PCをオフにしたり、電源アダプターを抜いたり、デバイスを取り外したり、設定を調整したりしないでください。";
                    break;
                case 1042:
                case 2066:
                    str = "VBIOS 설치 중...\n\n설치 중에는 PC를 끄거나 전원 어댑터의 플러그를 뽑거나 장치를 분리하거나 설정을 조정하지 마십시오.";
                    break;
                case 1043:
                case 2067:
                    str = "De VBIOS wordt geïnstalleerd...\n\nTijdens de installatie mag de pc niet worden uitgeschakeld, mogen de voedingsadapter en eventuele apparaten niet worden losgekoppeld; ook mogen er geen instellingen worden aangepast.";
                    break;
                case 1044:
                case 2068:
                    str = "Installerer VBIOS...\n\nIkke skru av PC - en, koble fra strømadapteren, koble fra enheter eller juster innstillinger mens oppdateringen pågår.";
                    break;
                case 1046:
                case 2070:
                    str = "A instalar o VBIOS...\n\nNão encerre o computador, nem desligue o transformador ou qualquer outro dispositivo, nem ajuste nenhuma definição durante o processo de instalação.";
                    break;
                case 1049:
                case 2073:
                    str = "Установка VBIOS...\n\nВ процессе установки не выключайте компьютер, не отключайте блок питания или какие - либо устройства и не изменяйте настройки.";
                    break;
                case 1053:
                case 2077:
                    str = "Installerar VBIOS ...\n\nStäng inte av datorn, koppla inte bort några enheter eller justera några inställningar under installationen.";
                    break;
                case 1055:
                    str = "VBIOS yükleniyor...\n\nYükleme işlemi sırasında PC'nizi kapatmayın, güç adaptörünü çıkarmayın, herhangi bir cihazın bağlantısını kesmeyin veya herhangi bir ayar yapmayın.";
                    break;
            }
            // Set after the resources were applied, so this text replaces whatever label1 got from
            // them.
            label1.Text = str;
        }

        private void InstallingForm_MouseDown(object sender, MouseEventArgs e)
        {
            this.dragging = true;
            // Example: a press at client point (40, 10) stores offset (40, 10).
            this.offset = new Point(e.X, e.Y);
        }

        private void InstallingForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.dragging)
            {
                // Screen cursor minus the stored offset gives the new top-left corner; with offset
                // (40, 10) and the cursor at screen (540, 310), the form moves to (500, 300),
                // keeping the press point under the cursor.
                this.Location = new Point(this.PointToScreen(e.Location).X - this.offset.X, this.PointToScreen(e.Location).Y - this.offset.Y);
            }
        }

        private void InstallingForm_MouseUp(object sender, MouseEventArgs e)
        {
            this.dragging = false;
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            this.dragging = true;
            // e.X and e.Y are relative to the label here, not to the form.
            this.offset = new Point(e.X, e.Y);
        }

        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.dragging)
            {
                // Both the point passed to the form's PointToScreen and the offset are
                // label-relative, so the label's position cancels and the form shifts by how far
                // the cursor moved from the press point.
                this.Location = new Point(this.PointToScreen(e.Location).X - this.offset.X, this.PointToScreen(e.Location).Y - this.offset.Y);
            }
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            this.dragging = false;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Only minimizes; the listener keeps running and the form still closes when progress
            // finishes.
            base.WindowState = FormWindowState.Minimized;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            try
            {
                if (disposing)
                {
                    this.DisposeComponents();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InstallingForm_Shown(object sender, EventArgs e)
        {
            // Brings the window forward, keeps it above other windows through TopMost, and gives
            // it focus once it first appears.
            base.BringToFront();
            base.TopMost = true;
            base.Focus();
            base.TopMost = true;
        }
    }
}
