/*
 * Shows a borderless, always-on-top prompt telling the user that an update has finished. When the
 * shared restart flag is set, the prompt asks Yes/No about restarting, and Yes asks Windows to
 * reboot through WMI. When the flag is clear, only a single OK button remains, and it closes the
 * form. The Load handler chooses the label and button texts from the current culture's locale ID.
 * Because the form has no title bar, mouse handlers on the form and on the label let the user drag
 * it, and button2 minimizes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace EvbeLia;

public class RestartForm : Form
{
    /// <summary>
    /// Read only in RestartForm_Load, so it must be set before the form is shown. True (the
    /// default) gives the Yes/No restart prompt; false gives the OK-only notice with button3
    /// hidden.
    /// </summary>
    public static bool restart = true;

    public static bool forcerestart;

    /// <summary>
    /// True between a mouse-down and a mouse-up on the form or the label. While true, mouse moves
    /// reposition the window.
    /// </summary>
    private bool dragging;

    private Button button2;

    private Button button3;

    /// <summary>
    /// The cursor position at mouse-down, in the pressed control's own coordinates. It is
    /// subtracted on each move so the window keeps the same spot under the cursor.
    /// </summary>
    private Point offset;

    private Label label1;

    private Button button1;

    /// <summary>
    /// Nothing in this class assigns this field, so it may stay null; DisposeComponents allows for
    /// that.
    /// </summary>
    private Container components;

    public RestartForm()
    {
        InitializeComponent();
    }

    private void DisposeComponents()
    {
        // The null-conditional call makes disposal a no-op when no container was created.
        components?.Dispose();
    }

    /// <summary>
    /// Builds the fixed 640x288 layout. Images and the icon come from the form's resource file by
    /// key, so renaming a key breaks loading. AutoScaleMode.None keeps pixel positions unscaled.
    /// Label and button texts set here are placeholders, because RestartForm_Load overwrites all of
    /// them in every case.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(RestartForm));
        label1 = new Label();
        button1 = new Button();
        button2 = new Button();
        button3 = new Button();
        SuspendLayout();
        label1.AutoSize = true;
        label1.BackColor = Color.Transparent;
        label1.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
        label1.ForeColor = Color.White;
        label1.Location = new Point(20, 20);
        label1.Name = "label1";
        label1.Size = new Size(532, 27);
        label1.TabIndex = 0;
        label1.Text = "Installation is completed, please restart the system.";
        label1.MouseDown += label1_MouseDown;
        label1.MouseMove += label1_MouseMove;
        label1.MouseUp += label1_MouseUp;
        button1.BackgroundImage = (Image)componentResourceManager.GetObject("button1.BackgroundImage");
        button1.Cursor = Cursors.Hand;
        button1.FlatAppearance.BorderSize = 0;
        button1.FlatStyle = FlatStyle.Flat;
        button1.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
        button1.ForeColor = Color.White;
        button1.Location = new Point(445, 213);
        button1.Name = "button1";
        button1.Size = new Size(175, 45);
        button1.TabIndex = 1;
        button1.Text = "No";
        button1.UseVisualStyleBackColor = true;
        button1.Click += button1_Click;
        button2.BackColor = Color.Transparent;
        button2.BackgroundImage = (Image)componentResourceManager.GetObject("button2.BackgroundImage");
        button2.Cursor = Cursors.Hand;
        button2.FlatAppearance.BorderSize = 0;
        button2.FlatStyle = FlatStyle.Flat;
        button2.Location = new Point(580, 0);
        button2.Name = "button2";
        button2.Size = new Size(60, 40);
        button2.TabIndex = 7;
        button2.UseVisualStyleBackColor = true;
        button2.Click += button2_Click;
        button3.BackgroundImage = (Image)componentResourceManager.GetObject("button3.BackgroundImage");
        button3.Cursor = Cursors.Hand;
        button3.FlatAppearance.BorderSize = 0;
        button3.FlatStyle = FlatStyle.Flat;
        button3.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
        button3.ForeColor = Color.White;
        button3.Location = new Point(250, 213);
        button3.Name = "button3";
        button3.Size = new Size(175, 45);
        button3.TabIndex = 8;
        button3.Text = "Yes";
        button3.UseVisualStyleBackColor = true;
        button3.Click += button3_Click;
        AutoScaleMode = AutoScaleMode.None;
        BackgroundImage = (Image)componentResourceManager.GetObject("$this.BackgroundImage");
        ClientSize = new Size(640, 288);
        Controls.Add(button3);
        Controls.Add(button2);
        Controls.Add(button1);
        Controls.Add(label1);
        FormBorderStyle = FormBorderStyle.None;
        Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        Name = "RestartForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "BRIVERIA VBIOS Installer";
        TopMost = true;
        Load += RestartForm_Load;
        Shown += RestartForm_Shown;
        MouseDown += RestartForm_MouseDown;
        MouseMove += RestartForm_MouseMove;
        MouseUp += RestartForm_MouseUp;
        ResumeLayout(performLayout: false);
        PerformLayout();
    }

    /// <summary>
    /// Closes the form without restarting. It is the "No" button in restart mode and the only "OK"
    /// button otherwise.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Stores the press point relative to the form so the move handler can keep that point under
    /// the cursor.
    /// </summary>
    private void RestartForm_MouseDown(object sender, MouseEventArgs e)
    {
        dragging = true;
        offset = new Point(e.X, e.Y);
    }

    private void RestartForm_MouseUp(object sender, MouseEventArgs e)
    {
        dragging = false;
    }

    /// <summary>
    /// Converts the cursor to screen coordinates and subtracts the press offset. For example, with
    /// the form at (100,100), a press at (5,5) and a move to (15,8) gives a point of (115,108), so
    /// the new Location is (110,103): the form follows the 10,3 movement. With no border, the
    /// client origin equals Location, so the math lines up.
    /// </summary>
    private void RestartForm_MouseMove(object sender, MouseEventArgs e)
    {
        if (dragging)
        {
            Point point = PointToScreen(e.Location);
            Location = new Point(point.X - offset.X, point.Y - offset.Y);
        }
    }

    /// <summary>
    /// The offset is relative to the label, not the form, but the move handler measures e.Location
    /// in the same label frame. The label's own (20,20) position therefore cancels out.
    /// </summary>
    private void label1_MouseDown(object sender, MouseEventArgs e)
    {
        dragging = true;
        offset = new Point(e.X, e.Y);
    }

    private void label1_MouseUp(object sender, MouseEventArgs e)
    {
        dragging = false;
    }

    /// <summary>
    /// Uses the form's PointToScreen on a label-relative point. Both this point and the offset
    /// carry the same label-frame shift, so the difference still equals the cursor's movement and
    /// the drag works as it does on the form.
    /// </summary>
    private void label1_MouseMove(object sender, MouseEventArgs e)
    {
        if (dragging)
        {
            Point point = PointToScreen(e.Location);
            Location = new Point(point.X - offset.X, point.Y - offset.Y);

        }
    }

    /// <summary>
    /// Chooses texts by locale ID. Several IDs share one branch per language; for example, five IDs
    /// map to the German text and nineteen to the Spanish text. Any ID not listed falls to the
    /// English default.
    /// </summary>
    private void RestartForm_Load(object sender, EventArgs e)
    {
        this.BringToFront();
        TopMost = true;
        // Sets the plain "update completed" text. In restart mode the next switch overwrites it,
        // so this text only remains when restart is false.
        switch (Application.CurrentCulture.LCID)
        {
            case 2052:
                label1.Text = "\n\n更新完成。";
                break;
            case 1028:
            case 3076:
                label1.Text = "\n\n更新完成。";
                break;
            case 1053:
            case 2077:
                label1.Text = "\n\nUppdateringen är slutförd.";
                break;
            case 1035:
                label1.Text = "\n\nPäivitys on valmis.";
                break;
            case 1044:
            case 2068:
                label1.Text = "\n\nOppdatering fullført.";
                break;
            case 1040:
            case 2064:
                label1.Text = "\n\nAggiornamento completato.";
                break;
            case 1042:
            case 2066:
                label1.Text = "\n\n업데이트가 완료되었습니다.";
                break;
            case 1049:
            case 2073:
                label1.Text = "\n\nОбновление завершено.";
                break;
            case 2067:
            case 1043:
                label1.Text = "\n\nUpdate voltooid.";
                break;
            case 1031:
            case 2055:
            case 3079:
            case 4103:
            case 5127:
                label1.Text = "\n\nDas Update ist abgeschlossen.";
                break;
            case 2058:
            case 1034:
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
                label1.Text = "\n\nActualización completada.";
                break;
            case 1041:
                label1.Text = "\n\n更新が完了しました。";
                break;
            case 1046:
            case 2070:
                label1.Text = "\n\nAtualização concluída.";
                break;
            case 1029:
                label1.Text = "\n\nAktualizace dokončena.";
                break;
            case 1036:
            case 2060:
            case 3084:
            case 4108:
            case 5132:
                label1.Text = "\n\nMise à jour terminée.";
                break;
            case 1055:
                label1.Text = "\n\nGüncelleme tamamlandı.";
                break;
            default:
                label1.Text = "\n\nUpdate completed.";
                break;
        }
        // In restart mode, three separate switches set the restart prompt, the Yes text on button3
        // and the No text on button1. Their case lists must stay in step, or a locale could show
        // mixed languages.
        if (restart)
        {
            switch (Application.CurrentCulture.LCID)
            {
                case 2052:
                    label1.Text = "注意\n\n更新完成，请重新启动系统。";
                    break;
                case 1028:
                case 3076:
                    label1.Text = "注意\n\n更新完成，請重新啟動系統。";
                    break;
                case 1053:
                case 2077:
                    label1.Text = "Observera\n\nUppdateringen är slutförd. Starta om systemet.";
                    break;
                case 1035:
                    label1.Text = "Huomio\n\nPäivitys on valmis, käynnistä järjestelmä uudelleen.";
                    break;
                case 1044:
                case 2068:
                    label1.Text = "OBS\n\nOppdatering fullført, start systemet på nytt.";
                    break;
                case 1040:
                case 2064:
                    label1.Text = "Attenzione\n\nAggiornamento completato, riavviare il sistema.";
                    break;
                case 1042:
                case 2066:
                    label1.Text = "주의\n\n업데이트가 완료되었습니다. 시스템을 다시 시작하십시오.";
                    break;
                case 1049:
                case 2073:
                    label1.Text = "Внимание!\n\nОбновление завершено, перезагрузите систему.";
                    break;
                case 2067:
                case 1043:
                    label1.Text = "Let op\n\nUpdate voltooid, start het systeem opnieuw op.";
                    break;
                case 1031:
                case 2055:
                case 3079:
                case 4103:
                case 5127:
                    label1.Text = "Achtung\n\nDas Update ist abgeschlossen, bitte starten Sie das System neu.";
                    break;
                case 2058:
                case 1034:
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
                    label1.Text = "Atención\n\nActualización completada, reinicie el sistema.";
                    break;
                case 1041:
                    label1.Text = "注意\n\n更新が完了しました。システムを再起動してください。";
                    break;
                case 1046:
                case 2070:
                    label1.Text = "Atenção\n\nAtualização concluída, reinicie o sistema.";
                    break;
                case 1029:
                    label1.Text = "Pozor\n\nAktualizace dokončena, restartujte systém.";
                    break;
                case 1036:
                case 2060:
                case 3084:
                case 4108:
                case 5132:
                    label1.Text = "Attention\n\nMise à jour terminée, veuillez redémarrer le système.";
                    break;
                case 1055:
                    label1.Text = "Dikkat\n\nGüncelleme tamamlandı, lütfen sistemi yeniden başlatın.";
                    break;
                default:
                    label1.Text = "Attention\n\nUpdate completed, please restart the system.";
                    break;
            }
            // button3 is the Yes button; its click handler starts the reboot.
            switch (Application.CurrentCulture.LCID)
            {
                case 2052:
                    button3.Text = "是";
                    break;
                case 1028:
                case 3076:
                    button3.Text = "是";
                    break;
                case 1053:
                case 2077:
                    button3.Text = "Ja";
                    break;
                case 1035:
                    button3.Text = "Kyllä";
                    break;
                case 1044:
                case 2068:
                    button3.Text = "Ja";
                    break;
                case 1040:
                case 2064:
                    button3.Text = "Sì";
                    break;
                case 1042:
                case 2066:
                    button3.Text = "예";
                    break;
                case 1049:
                case 2073:
                    button3.Text = "Да";
                    break;
                case 2067:
                case 1043:
                    button3.Text = "Ja";
                    break;
                case 1036:
                case 2060:
                case 3084:
                case 4108:
                case 5132:
                    button3.Text = "Oui";
                    break;
                case 2058:
                case 1034:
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
                    button3.Text = "Sí";
                    break;
                case 1031:
                case 2055:
                case 3079:
                case 4103:
                case 5127:
                    button3.Text = "Ja";
                    break;
                case 1041:
                    button3.Text = "はい";
                    break;
                case 1046:
                case 2070:
                    button3.Text = "Sim";
                    break;
                case 1029:
                    button3.Text = "Ano";
                    break;
                case 1055:
                    button3.Text = "Evet";
                    break;
                default:
                    button3.Text = "Yes";
                    break;
            }
            // button1 keeps its close-only click handler here; only its caption changes to the
            // local word for No.
            switch (Application.CurrentCulture.LCID)
            {
                case 2052:
                    button1.Text = "否";
                    break;
                case 1028:
                case 3076:
                    button1.Text = "否";
                    break;
                case 1053:
                case 2077:
                    button1.Text = "Nej";
                    break;
                case 1035:
                    button1.Text = "Ei";
                    break;
                case 1044:
                case 2068:
                    button1.Text = "Nei";
                    break;
                case 1040:
                case 2064:
                    button1.Text = "No";
                    break;
                case 1042:
                case 2066:
                    button1.Text = "아니요";
                    break;
                case 1049:
                case 2073:
                    button1.Text = "Нет";
                    break;
                case 2067:
                case 1043:
                    button1.Text = "Nee";
                    break;
                case 1031:
                case 2055:
                case 3079:
                case 4103:
                case 5127:
                    button1.Text = "Nein";
                    break;
                case 9226:
                case 17418:
                case 2058:
                case 1034:
                case 4106:
                case 5130:
                case 6154:
                case 7178:
                case 8202:
                case 10250:
                case 11274:
                case 12298:
                case 13322:
                case 14346:
                case 15370:
                case 16394:
                case 18442:
                case 19466:
                case 20490:
                    button1.Text = "No";
                    break;
                case 1041:
                    button1.Text = "いいえ";
                    break;
                case 1046:
                case 2070:
                    button1.Text = "Não";
                    break;
                case 1036:
                case 2060:
                case 3084:
                case 4108:
                case 5132:
                    button1.Text = "Non";
                    break;
                case 1029:
                    button1.Text = "Ne";
                    break;
                case 1055:
                    button1.Text = "Hayır";
                    break;
                default:
                    button1.Text = "No";
                    break;
            }
        }
        else
        {
            // Without a restart, button1 is relabelled OK. It still just closes the form, and
            // button3 is hidden, so no reboot can be triggered.
            switch (Application.CurrentCulture.LCID)
            {
                case 2052:
                    button1.Text = "确定";
                    break;
                case 1028:
                case 3076:
                    button1.Text = "確定";
                    break;
                case 1053:
                case 2077:
                    button1.Text = "OK";
                    break;
                case 1035:
                    button1.Text = "OK";
                    break;
                case 1044:
                case 2068:
                    button1.Text = "OK";
                    break;
                case 1040:
                case 2064:
                    button1.Text = "OK";
                    break;
                case 1042:
                case 2066:
                    button1.Text = "확인";
                    break;
                case 1049:
                case 2073:
                    button1.Text = "ОК";
                    break;
                case 2067:
                case 1043:
                    button1.Text = "OK";
                    break;
                case 1031:
                case 2055:
                case 3079:
                case 4103:
                case 5127:
                    button1.Text = "OK";
                    break;
                case 2058:
                case 1034:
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
                    button1.Text = "Aceptar";
                    break;
                case 1041:
                    button1.Text = "OK";
                    break;
                case 1036:
                case 2060:
                case 3084:
                case 4108:
                case 5132:
                    button1.Text = "OK";
                    break;
                case 1029:
                    button1.Text = "OK";
                    break;
                case 1046:
                case 2070:
                    button1.Text = "OK";
                    break;
                case 1055:
                    button1.Text = "Tamam";
                    break;
                default:
                    button1.Text = "OK";
                    break;
            }
            button3.Visible = false;
        }
    }

    /// <summary>
    /// Stands in for the missing title bar's minimize button.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        WindowState = FormWindowState.Minimized;
    }

    /// <summary>
    /// Calls WMI's Win32Shutdown on each Win32_OperatingSystem instance. In WMI's documented flag
    /// values, Flags 2 is a reboot. EnablePrivileges asks WMI to enable the caller's privileges for
    /// the call, because Windows requires the shutdown privilege for this method. The form is not
    /// closed here; the pending reboot ends the session.
    /// </summary>
    private void button3_Click(object sender, EventArgs e)
    {
        ManagementClass managementClass = new ManagementClass("Win32_OperatingSystem");
        managementClass.Get();
        managementClass.Scope.Options.EnablePrivileges = true;
        ManagementBaseObject methodParameters = managementClass.GetMethodParameters("Win32Shutdown");
        methodParameters["Flags"] = "2";
        methodParameters["Reserved"] = "0";
        using ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = managementClass.GetInstances().GetEnumerator();
        while (managementObjectEnumerator.MoveNext())
        {
            ((ManagementObject)managementObjectEnumerator.Current).InvokeMethod("Win32Shutdown", methodParameters, null);
        }
    }

    /// <summary>
    /// Runs after the form first becomes visible. It raises the form again, sets TopMost before and
    /// after Focus, and takes focus so the prompt is not left behind other windows.
    /// </summary>
    private void RestartForm_Shown(object sender, EventArgs e)
    {
        this.BringToFront();
        TopMost = true;
        this.Focus();
        TopMost = true;
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        // On finalizer-path disposal (disposing false), managed components are skipped and only
        // the base cleanup runs.
        if (!disposing)
        {
            base.Dispose(disposing: false);
            return;
        }
        // The finally block makes base.Dispose run even if disposing the components throws.
        try
        {
            DisposeComponents();
        }
        finally
        {
            base.Dispose(disposing: true);
        }
    }
}
