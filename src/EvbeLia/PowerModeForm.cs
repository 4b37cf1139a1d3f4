/*
 * Shows a borderless, always-on-top warning window that asks the user to plug in the AC adapter
 * before a VBIOS upgrade, with its text picked from the current culture's LCID. The outcome goes
 * back to the caller through the static results field rather than through DialogResult. The
 * constructor clears results, and Retry sets it to 1 only once the system reports the power line
 * online. Cancel or the timer's Tick set it to 0 and close the form. The window can be dragged by
 * pressing either on its surface or on label1; both paths share one dragging flag and one grab
 * offset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Resources;


namespace EvbeLia
{
    public class PowerModeForm : Form
    {
        /// <summary>
        /// True from a mouse press on the form or on label1 until the button is released; the
        /// MouseMove handlers move the window only while it is set.
        /// </summary>
        private bool dragging;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Cursor position at the press, relative to the control that was pressed; each move
        /// subtracts it so that the grab point stays under the cursor.
        /// </summary>
        private Point offset;
        /// <summary>
        /// Created with the components container as its owner, so Dispose releases it along with
        /// the container.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button3;
        int counter;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shared by every instance and set to 0 by each new form, so a form closed by the window
        /// manager rather than a button aborts.
        /// </summary>
        public static int results = 1;

        public PowerModeForm()
        {
            counter = 0;
            results = 0;

            InitializeComponent();
        }
        /// <summary>
        /// Disposes the components container, and with it timer1, only on an explicit dispose; the
        /// finalizer path leaves managed objects alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls, pulls their layout and default texts from the form's resources,
        /// then wires the mouse, click, Load and Shown handlers. The borderless style and TopMost
        /// are assigned after ApplyResources on the form, so no resource value can replace them.
        /// Adding button3 first puts it on top of the z-order. The label and button texts set here
        /// are later replaced in PowerModeForm_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerModeForm));
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.button3, "button3");
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // PowerModeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");

            //---Set No border and No titlebar
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            //Make  form always at the very top
            TopMost = true;

            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Name = "PowerModeForm";
            this.Load += new System.EventHandler(this.PowerModeForm_Load);
            this.Shown += new System.EventHandler(this.PowerModeForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PowerModeForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PowerModeForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PowerModeForm_MouseUp);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Sets the interval to 1000 * 3000 = 3,000,000 ms (50 minutes) and hooks timer1_Tick, but
        /// leaves the timer disabled, so Tick can fire only after Enabled is set to true.
        /// </summary>
        private void InitializeTimer()
        {
            timer1.Interval = 1000 * 3000;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Enabled = false;
        }

        /// <summary>
        /// Starts a drag from the form surface; because the form has no border, client coordinates
        /// coincide with window coordinates.
        /// </summary>
        private void PowerModeForm_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            offset = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Moves the window so the grab point follows the cursor: PointToScreen gives the cursor's
        /// screen position, and subtracting offset from it gives the new top-left. For example,
        /// grabbed at (10,5) with the form at (200,100), the cursor moves to client point (13,5);
        /// the screen point is (213,105), so Location becomes (203,100), a 3-pixel shift.
        /// </summary>
        private void PowerModeForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                Point pointMoveTo;
                // Compute the destination point
                pointMoveTo = this.PointToScreen(e.Location);
                // Compute the start point of the form
                pointMoveTo = new Point(pointMoveTo.X - this.offset.X,
                                        pointMoveTo.Y - this.offset.Y);
                this.Location = pointMoveTo;
            }
        }

        /// <summary>
        /// Ends the drag; without this, every later mouse move over the form would keep moving it.
        /// </summary>
        private void PowerModeForm_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        /// <summary>
        /// Mirrors the form's press handler, because label1 covers part of the form and receives
        /// the mouse events there instead of the form.
        /// </summary>
        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            offset = new Point(e.X, e.Y);
        }

        /// <summary>
        /// e.Location and offset are both relative to label1, but their difference is the cursor's
        /// movement since the press. this.PointToScreen adds the form's screen origin to that
        /// movement, so the form moves by exactly as much as the cursor.
        /// </summary>
        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                Point pointMoveTo;
                // Compute the destination point
                pointMoveTo = this.PointToScreen(e.Location);
                // Compute the start point of the form
                pointMoveTo = new Point(pointMoveTo.X - this.offset.X,
                                        pointMoveTo.Y - this.offset.Y);
                this.Location = pointMoveTo;
            }
        }

        /// <summary>
        /// Clears the shared flag, ending a drag whether it started on the label or on the form.
        /// </summary>
        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        /// <summary>
        /// Raises the window and prepares the timer, then replaces the resource texts with a
        /// warning and button captions chosen by LCID.
        /// </summary>
        private void PowerModeForm_Load(object sender, EventArgs e)
        {
            BringToFront();
            TopMost = true;

            InitializeTimer();
            // The LCID encodes a language together with a region, which is why several cases share
            // one text.
            int lcid = Application.CurrentCulture.LCID;

            switch (lcid)
            {
                case 1028:// Chinese, Taiwan
                case 3076:// Chinese, Hong Kong SAR
                    label1.Text = "警示\n\n升級 VBIOS 前，請務必先連接電源變壓器。\n[重試] 已連接電源變壓器。\n[取消] 取消 VBIOS 升級程式。";
                    button1.Text = "重試";
                    button2.Text = "取消";
                    break;
                case 2052:// Chinese, PRC
                    label1.Text = "警示\n\n升级 VBIOS 前，请务必先连接电源适配器。\n[重试] 已连接电源适配器。\n[取消] 取消 VBIOS 升级程序。";
                    button1.Text = "重试";
                    button2.Text = "取消";
                    break;
                case 1031:// German
                case 2055:// German, Switzerland
                case 3079:// German, Austria
                case 4103:// German, Luxembourg
                case 5127:// German, Liechtenstein
                    label1.Text = "Warnung\n\nDas Netzteil muss vor der Aktualisierung von VBIOS angeschlossen werden.\n[Erneut versuchen] Nachdem das Netzteil angeschlossen wurde.\n[Abbrechen] So brechen Sie den VBIOS-Aktualisierungsvorgang ab.";
                    button1.Text = "Erneut versuchen";
                    // German, Czech, Finnish, Portuguese and Turkish are the only cases that give
                    // button1 a 10-point bold font; all other cases keep the font from the
                    // resources.
                    button1.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                    button2.Text = "Abbrechen";
                    break;
                case 1029:// Czech
                    label1.Text = "Varování\n\nPřed upgradováním systému VBIOS je nutno připojit síťový napájecí adaptér.\n[Zkusit znovu] Po připojení síťového napájecího adaptéru.\n[Zrušit] Slouží ke zrušení upgradu systému VBIOS.";
                    button1.Text = "Zkusit znovu";
                    button1.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                    button2.Text = "Zrušit";
                    break;
                case 1035:// Finnish
                    label1.Text = "Varoitus\n\nVerkkolaite on liitettävä ennen VBIOSin päivittämistä.\n[Yritä uudelleen] Kun verkkolaite on liitetty.\n[Peruuta] Peruaksesi VBIOS-päivitysprosessin.";
                    button1.Text = "Yritä uudelleen";
                    button1.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                    button2.Text = "Peruuta";
                    break;
                case 1036:// French
                case 2060:// French, Belgium
                case 3084:// French, Canada
                case 4108:// French, Switzerland
                case 5132:// French, Luxembourg
                    label1.Text = "Avertissement\n\nL'adaptateur secteur doit être branché avant de mettre à jour le VBIOS.\n[Réessayer] Après avoir branché l'adaptateur secteur.\n[Annuler] Pour annuler la mise à jour du VBIOS.";
                    button1.Text = "Réessayer";
                    button2.Text = "Annuler";
                    break;
                case 1040:// Italian
                case 2064:// Italian, Switzerland
                    label1.Text = "Avvertenza\n\nL'adattatore CA deve essere collegato prima di aggiornare VBIOS.\n[Riprova] Dopo aver collegato l'adattatore CA.\n[Annulla] Per annullare il processo di aggiornamento VBIOS.";
                    button1.Text = "Riprova";
                    button2.Text = "Annulla";
                    break;
                case 1041:// Japanese
                    label1.Text = "警告\n\nVBIOS をアップグレードする前に、AC アダプターを接続する必要があります。\n[再試行] AC アダプターを接続後。\n[キャンセル] VBIOS のアップグレード処理を取り消します。";
                    button1.Text = "再試行";
                    button2.Text = "キャンセル";
                    break;
                case 1042:// Korean
                case 2066:// Korean
                    label1.Text = "경고\n\nVBIOS를 업그레이드하기 전에 AC 어댑터에 연결해야 합니다.\n[다시 시도] AC 어댑터에 연결한 후 다시 시도합니다.\n[취소] VBIOS 업그레이드 프로세스를 취소합니다.";
                    button1.Text = "다시 시도";
                    button2.Text = "취소";
                    break;
                case 1044:// Norwegian, Bokmal
                case 2068:// Norwegian, Nynorsk
                    label1.Text = "Advarsel\n\nVekselstrømadapteren må være koblet til før du oppgraderer VBIOS.\n[Prøv igjen] Når vekselstrømadapteren er koblet til.\n[Avbryt] For å avbryte VBIOS-oppgraderingsprosessen.";
                    button1.Text = "Prøv igjen";
                    button2.Text = "Avbryt";
                    break;
                case 1043:// Dutch
                case 2067:// Dutch, Belgium
                    label1.Text = "Waarschuwing\n\ne Wisselstroomadapter moet voordat u de upgrade VBIOS worden gestoken.\n[Opnieuw] Nadat de Wisselstroomadapter is aangesloten.\n[Annuleren] Om VBIOS upgrade proces te annuleren.";
                    button1.Text = "Opnieuw";
                    button2.Text = "Annuleren";
                    break;
                case 1046:// Portuguese, Brazil
                case 2070:// Portuguese, Portugal
                    label1.Text = "Aviso\n\nO adaptador de corrente AC deve estar ligado antes de atualizar o VBIOS.\n[Tentar novamente] Depois de ligar o adaptador de corrente AC.\n[Cancelar] Para cancelar o processo de atualização do VBIOS.";
                    button1.Text = "Tentar novamente";
                    button1.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                    button2.Text = "Cancelar";
                    break;
                case 1049:// Russian
                case 2073:// Russian, Moldova
                    label1.Text = "Внимание\n\nПеред обновлением VBIOS необходимо подключить блок питания.\n[Повторить] После подключения блока питания.\n[Отменить] Для отмены процесса обновления VBIOS.";
                    button1.Text = "Повторить";
                    button2.Text = "Отменить";
                    break;
                case 1053:// Swedish
                case 2077:// Swedish, Finland
                    label1.Text = "Varning\n\nVäxelströmsadaptern måste anslutas innan VBIOS uppgraderas.\n[Försök igen] När växelströmsadaptern har anslutits.\n[Avbryt] För att avbryta uppgraderingsprocessen av VBIOS.";
                    button1.Text = "Försök igen";
                    button2.Text = "Avbryt";
                    break;
                case 1055:// Turkish
                    label1.Text = "Uyarı\n\nVBIOS'u yükseltmeden önce AC adaptörünün takılması gereklidir.\n[Yeniden dene] AC adaptörü takıldıktan sonra.\n[İptal et] VBIOS yükseltme işlemini iptal etmek için.";
                    button1.Text = "Yeniden dene";
                    button1.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                    button2.Text = "İptal et";
                    break;
                case 1034:// Spanish
                case 2058:// Spanish, Mexico
                case 4106:// Spanish, Guatemala
                case 5130:// Spanish, Costa Rica
                case 6154:// Spanish, Panama
                case 7178:// Spanish, Dominican Republic
                case 8202:// Spanish, Venezuela
                case 9226:// Spanish, Colombia
                case 10250:// Spanish, Peru
                case 11274:// Spanish, Argentina
                case 12298:// Spanish, Ecuador
                case 13322:// Spanish, Chile
                case 14346:// Spanish, Uruguay
                case 15370:// Spanish, Paraguay
                case 16394:// Spanish, Bolivia
                case 17418:// Spanish, El Salvador
                case 18442:// Spanish, Honduras
                case 19466:// Spanish, Nicaragua
                case 20490:// Spanish, Puerto Rico
                    label1.Text = "Advertencia\n\nEl adaptador de CA debe estar enchufado antes de actualizar el VBIOS.\n[Reintentar] Después de que el adaptador de CA esté enchufado.\n[Cancelar] Para cancelar el proceso de actualización del VBIOS.";
                    button1.Text = "Reintentar";
                    button2.Text = "Cancelar";
                    break;
                // Covers every LCID that has no case of its own, showing the English text.
                default:
                    label1.Text = "Warning\n\nThe AC adapter must be plugged in before upgrading VBIOS.\n[Retry] After AC adapter is plugged in.\n[Cancel] To cancel VBIOS upgrade process.";
                    button1.Text = "Retry";
                    button2.Text = "Cancel";
                    break;
            }
        }

        /// <summary>
        /// Retry collapses the client area to 1x1, blocks the UI thread for one second, restores
        /// the area to 640x288, then reads the power status. Only when PowerLineStatus is Online
        /// does it store 1 and close. For Offline or Unknown the form stays open with results
        /// unchanged, so the user can plug in the adapter and press again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.ClientSize = new System.Drawing.Size(1, 1);
            System.Threading.Thread.Sleep(1000);
            // With AutoScaleMode.None this size is not scaled for DPI, and it replaces any client
            // size that came from the resources.
            this.ClientSize = new System.Drawing.Size(640, 288);
            if (System.Windows.Forms.SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Online)
            {
                results = 1;
                this.Close();
            }
        }

        /// <summary>
        /// Cancel stores 0 before closing, so the caller reads the upgrade as declined.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            results = 0;
            this.Close();
        }

        /// <summary>
        /// Ends the prompt the same way Cancel does: the outcome is 0 and the form closes.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            results = 0;
            this.Close();
        }

        /// <summary>
        /// Only minimizes: results is untouched and the form stays open, so the caller keeps
        /// waiting for Retry or Cancel.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Runs after the first display and repeats BringToFront and TopMost, then takes focus so
        /// that keyboard input goes to the prompt.
        /// </summary>
        private void PowerModeForm_Shown(object sender, EventArgs e)
        {
            BringToFront();
            TopMost = true;

            this.Focus();
            this.TopMost = true;
        }
    }
}
