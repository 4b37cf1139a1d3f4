/*
 * Shows a borderless, always-on-top dialog saying a VBIOS upgrade could not be performed, and
 * defines a progress bar that paints its own dark red fill. Callers set the static errorNum and
 * VbType before the form loads. The Load handler reads them, picks a language from the current
 * culture's LCID, and builds the label and button text from per-language message tables. Because
 * the form has no border, mouse handlers on the form and the label move the window by hand, and a
 * small image button minimizes it. The progress bar class does not depend on the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvbeLia
{
    public class InstallFail : Form
    {
        /// <summary>
        /// Static, so every instance shares it, and it must be assigned before Load runs. Zero
        /// means no code is added to the message, and 202 is the only value that can switch to the
        /// XG Mobile text.
        /// </summary>
        public static int errorNum = 0;
        public static string errorMsg = "";
        /// <summary>
        /// Load compares this against exactly "XGNV" and "XGAMD"; any other value, including this
        /// default, keeps the generic failure text.
        /// </summary>
        public static string VbType = "NV";

        /// <summary>
        /// Holds designer-created components, which Dispose releases only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public InstallFail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base Form
        /// release its controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        #region 폼 디자이너에서 생성한 코드

        /// <summary>
        /// Load overwrites the label text set here, so that text is only the designer's
        /// placeholder. All images and the icon come from the form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallFail));
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 200);
            this.label1.TabIndex = 1;
            this.label1.Text = "\r\n\r\nUnable to perform VBIOS Upgrade.";
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // button1
            // 
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(445, 213);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(175, 45);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(580, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(60, 40);
            this.button2.TabIndex = 8;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // InstallFail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(640, 288);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "InstallFail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InstallFail";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.InstallFail_Load);
            this.Shown += new System.EventHandler(this.InstallFail_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.InstallFail_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.InstallFail_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.InstallFail_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Both the form and the label set this on mouse down and clear it on mouse up, so a drag
        /// can start on either surface.
        /// </summary>
        private bool dragging = false; // 현재 드래그 중인지 여부
        /// <summary>
        /// Mouse position at the press, in the coordinates of whichever control received it.
        /// </summary>
        private System.Drawing.Point offset; // 마우스와 폼 사이의 거리
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// This is the only button that ends the dialog; the top-right button only minimizes it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InstallFail_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            // Stored in client coordinates so the move handler can subtract it and keep the point
            // under the cursor fixed.
            offset = new Point(e.X, e.Y);
        }

        private void InstallFail_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // Example: the press was at (10, 5), the cursor is now at client (30, 8), and the
                // form's client origin is at screen (100, 100). screenPoint is then (130, 108),
                // and the new Location (120, 103) moves the window by the same 20 and 3 pixels the
                // cursor moved. With no border, the client origin and Location coincide.
                Point screenPoint = this.PointToScreen(e.Location);
                this.Location = new Point(screenPoint.X - offset.X, screenPoint.Y - offset.Y);
            }
        }

        private void InstallFail_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            // Here e.X and e.Y are relative to the label, not the form. label1_MouseMove uses the
            // same label-relative point, so the difference is still the cursor's movement.
            offset = new Point(e.X, e.Y);
        }

        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // Giving a label-relative point to the form's PointToScreen shifts both this point
                // and the stored offset by the label's position, and the shift cancels in the
                // subtraction.
                Point screenPoint = this.PointToScreen(e.Location);
                this.Location = new Point(screenPoint.X - offset.X, screenPoint.Y - offset.Y);
            }
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void InstallFail_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            TopMost = true;
            string boardName = "UNKNOWN";
            try
            {
                // A missing value name yields UNKNOWN through the default argument. Any exception
                // from the lookup or from ToString is swallowed, so boardName stays UNKNOWN.
                boardName = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\BIOS", "BaseBoardProduct", "UNKNOWN").ToString();
            }
            catch (Exception)
            {
            }

            string language = GetLanguage(Application.CurrentCulture.LCID);
            string message = GetFailMessage(language);
            // Example: errorNum 105 gives the generic text followed by "(105)".
            if (errorNum != 0)
            {
                message = message + "(" + errorNum + ")";
            }
            // For 202 with an XG type and a known board, the whole message is replaced, so the
            // "(202)" added just above is dropped. A board of UNKNOWN keeps the generic text with
            // the code.
            if (errorNum == 202)
            {
                if (VbType.Equals("XGNV") || VbType.Equals("XGAMD"))
                {
                    if (!boardName.Equals("UNKNOWN"))
                    {
                        message = GetXgMobileMessage(language, boardName);
                    }
                }
            }
            label1.Text = message;
            button1.Text = GetOkText(language);
        }

        /// <summary>
        /// Maps a Windows locale ID to a short language tag, which the three text lookups use as
        /// their key. Several regional LCIDs share one tag; for example, 1031 and 2055 both give
        /// "de". Any LCID not listed falls back to "en".
        /// </summary>
        private static string GetLanguage(int lcid)
        {
            switch (lcid)
            {
                case 2052:
                    return "zh-CN";
                case 1028:
                case 3076:
                    return "zh-TW";
                case 1029:
                    return "cs";
                case 1035:
                    return "fi";
                case 1041:
                    return "ja";
                case 1055:
                    return "tr";
                case 1053:
                case 2077:
                    return "sv";
                case 1044:
                case 2068:
                    return "nb";
                case 1040:
                case 2064:
                    return "it";
                case 1042:
                case 2066:
                    return "ko";
                case 1049:
                case 2073:
                    return "ru";
                case 1043:
                case 2067:
                    return "nl";
                case 1046:
                case 2070:
                    return "pt";
                case 1031:
                case 2055:
                case 3079:
                case 4103:
                case 5127:
                    return "de";
                case 1036:
                case 2060:
                case 3084:
                case 4108:
                case 5132:
                    return "fr";
                case 1034:
                case 2058:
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
                    return "es";
                default:
                    return "en";
            }
        }

        /// <summary>
        /// Each message starts with two line breaks, which push the text down inside the
        /// 200-pixel-tall label. A tag not listed gets the English text.
        /// </summary>
        private static string GetFailMessage(string language)
        {
            switch (language)
            {
                case "zh-CN": return "\n\n无法进行 VBIOS 升级。";
                case "zh-TW": return "\n\n無法執行 VBIOS 升級。";
                case "cs": return "\n\nNelze provést upgrade systému VBIOS.";
                case "fi": return "\n\nEi voi suorittaa VBIOS-päivitystä.";
                case "ja": return "\n\nVBIOS の更新が実行できません。";
                case "tr": return "\n\nVBIOS Yükseltmesi yerine getirilemiyor.";
                case "sv": return "\n\nDet går inte att utföra uppgraderingen av VBIOS-fil.";
                case "nb": return "\n\nKan ikke utføre VBIOS-oppgraderingen.";
                case "it": return "\n\nImpossibile eseguire l’aggiornamento VBIOS.";
                case "ko": return "\n\nVBIOS 업그레이드를 수행할 수 없습니다.";
                case "ru": return "\n\nНевозможно обновить VBIOS.";
                case "nl": return "\n\nKan geen VBIOS-upgrade uitvoeren.";
                case "pt": return "\n\nNão é possível executar a Atualização do VBIOS.";
                case "de": return "\n\nDie VBIOS-Aktualisierung kann nicht durchgeführt werden. ";
                case "fr": return "\n\nImpossible de mettre à jour le VBIOS. ";
                case "es": return "\n\nNo se puede realizar la actualización de VBIOS.";
                default: return "\n\nUnable to perform VBIOS Upgrade. ";
            }
        }

        /// <summary>
        /// Puts the board name read from the registry into the sentence. Load calls this only when
        /// that name is something other than UNKNOWN.
        /// </summary>
        private static string GetXgMobileMessage(string language, string boardName)
        {
            switch (language)
            {
                case "zh-CN": return "\n\n无法进行 VBIOS 升级。请确认 XG Mobile 已连接至 " + boardName + " 并正确激活。";
                case "zh-TW": return "\n\n無法執行 VBIOS 升級。請確認 XG Mobile 已連接至 " + boardName + " 並正確啟用。";
                case "cs": return "\n\nNelze provést upgrade systému VBIOS. Zkontrolujte, zda je XG Mobile připojeno k " + boardName + " a správně aktivováno.";
                case "fi": return "\n\nEi voi suorittaa VBIOS-päivitystä. Varmista, että XG Mobile on liitetty " + boardName + ":sta ja aktivoitu oikein.";
                case "ja": return "\n\nVBIOS の更新が実行できません。XG Mobile が " + boardName + " に正しく接続され、有効になっていることを確認してください。";
                case "tr": return "\n\nVBIOS Yükseltmesi yerine getirilemiyor. Lütfen XG Mobile'ın " + boardName + "'e bağlı olduğundan ve doğru şekilde etkinleştirildiğinden emin olun.";
                case "sv": return "\n\nDet går inte att utföra uppgraderingen av VBIOS-fil. Se till att XG Mobile är ansluten till " + boardName + " och korrekt aktiverad.";
                case "nb": return "\n\nKan ikke utføre VBIOS-oppgraderingen. Sørg for at XG Mobile er koblet til " + boardName + " og aktivert riktig.";
                case "it": return "\n\nImpossibile eseguire l’aggiornamento VBIOS. Assicurarsi che XG Mobile sia connesso a " + boardName + " e attivato correttamente. ";
                case "ko": return "\n\nVBIOS 업그레이드를 수행할 수 없습니다. XG Mobile이 " + boardName + "에 연결되고 제대로 활성화되었는지 확인하십시오.";
                case "ru": return "\n\nНевозможно обновить VBIOS. Убедитесь, что устройство [XG Mobile] подключено к [" + boardName + "] и активировано.";
                case "nl": return "\n\nKan geen VBIOS-upgrade uitvoeren. Controleer of de XG Mobile verbonden is met de " + boardName + " en correct is geactiveerd.";
                case "pt": return "\n\nNão é possível executar a Atualização do VBIOS. Certifique-se de que o XG Mobile está ligado ao " + boardName + " e corretamente ativado.";
                case "de": return "\n\nDie VBIOS-Aktualisierung kann nicht durchgeführt werden. Stellen Sie bitte sicher, dass das [XG Mobile] mit dem [" + boardName + "] verbunden ist und ordnungsgemäß aktiviert wurde.";
                case "fr": return "\n\nImpossible de mettre à jour le VBIOS. Assurez-vous que le XG Mobile est connecté au " + boardName + " et qu'il est correctement activé.";
                case "es": return "\n\nNo se puede realizar la actualización de VBIOS. Asegúrese de que XG Mobile esté conectado a " + boardName + " y activado correctamente.";
                default: return "\n\nUnable to perform VBIOS Upgrade. Please make sure the XG Mobile is connected to the " + boardName + " and activated properly.";
            }
        }

        /// <summary>
        /// Only six tags have their own button text; every other tag, such as "de" or "ja", gets
        /// "OK".
        /// </summary>
        private static string GetOkText(string language)
        {
            switch (language)
            {
                case "zh-CN": return "确定";
                case "zh-TW": return "確定";
                case "ko": return "확인";
                case "ru": return "ОК";
                case "tr": return "Tamam";
                case "es": return "Aceptar";
                default: return "OK";
            }
        }

        /// <summary>
        /// Repeats the bring-to-front and TopMost settings from Load once the form is actually
        /// displayed, then gives it focus.
        /// </summary>
        private void InstallFail_Shown(object sender, EventArgs e)
        {
            this.BringToFront();
            TopMost = true;
            this.Focus();
            TopMost = true;
        }

        /// <summary>
        /// Minimizes instead of closing, so the dialog stays open until button1 is clicked.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
    }

    public class NewProgressBar : ProgressBar
    {
        /// <summary>
        /// With UserPaint set, the control calls OnPaint instead of letting the native progress bar
        /// draw itself.
        /// </summary>
        public NewProgressBar()
        {
            SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rectangle = ClientRectangle;
            // Assumes Maximum is not zero. A Value equal to Maximum gives a fraction of 1 and a
            // full-width fill.
            double fraction = (double)Value / Maximum;
            // Fill width scales the bar's client width by Value/Maximum, then trims 4 px. For
            // example, a bar 204 px wide at Value 50 of Maximum 100 gives 204 * 0.5 - 4 = 98 px.
            rectangle.Width = (int)(rectangle.Width * fraction) - 4;
            if (ProgressBarRenderer.IsSupported)
            {
                // When visual styles are available, the empty track is drawn across the whole
                // client area first, so the red fill lands on top of it.
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, ClientRectangle);
            }
            rectangle.Height = rectangle.Height - 4;
            // Starting at (2, 2), with the height cut by 4 and the full-scale width cut by 4,
            // leaves a 2-pixel margin on every side of a full bar.
            e.Graphics.FillRectangle(Brushes.DarkRed, 2, 2, rectangle.Width, rectangle.Height);
        }
    }
}
