/*
 * Shows each dialog for real through Application.Run on the test thread. Dialogs answers or
 * inspects each form once it becomes visible. The tests assert the texts chosen for the thread
 * culture, the static results that the forms leave behind, layout, the self-closing progress
 * dialog, and the drag-to-move handlers. Each test begins with new Machine(), whose constructor
 * resets the culture to en-US, the InstallFail statics and the expected-dialog queue, and makes a
 * fresh sample copy the current folder.
 */
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static EvbeLia.Tests.Dialogs;

namespace EvbeLia.Tests
{
    /// <summary>Each dialog's texts for a non-English LCID, and what its buttons do.</summary>
    public class DialogTests
    {
        static void Culture(string name)
        {
            // Sets both the formatting and the UI culture of the test thread, on which the form
            // under test is later built and shown.
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(name);
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(name);
        }

        [Fact]
        public void BiosCheckForm_shows_the_required_version_in_German()
        {
            new Machine();
            Culture("de-AT");
            BiosCheckForm.version = "320";
            Loaded(new BiosCheckForm(), f =>
            {
                // The required version is shown with a V prefix, so "320" appears as V320.
                Assert.StartsWith("\n\nFür die VBIOS-Aktualisierung ist BIOS-Version V320 oder höher erforderlich.", Text(f, "label1"));
                Assert.Equal("OK", Text(f, "button1"));
                Assert.Equal(new Size(640, 288), f.ClientSize);
            });
        }

        [Fact]
        public void ForceRebootReqForm_OK_goes_on_and_Cancel_or_a_close_without_a_button_aborts()
        {
            new Machine();
            Culture("zh-TW");
            // Preset to 0 so that the 1 asserted after OK can only come from the button.
            ForceRebootReqForm.results = 0;
            Expect<ForceRebootReqForm>(f =>
            {
                Assert.StartsWith("警示", Text(f, "label1"));
                Assert.Equal("確認", Text(f, "button1"));
                Assert.Equal("取消", Text(f, "button2"));
                // Click runs inside the Idle handler on the UI thread, and Run returns only once
                // the form has closed.
                Click(f, "button1");
            });
            Application.Run(new ForceRebootReqForm());
            Assert.Equal(1, ForceRebootReqForm.results);
            Expect<ForceRebootReqForm>(f => Click(f, "button2"));
            Application.Run(new ForceRebootReqForm());
            Assert.Equal(0, ForceRebootReqForm.results);
            // Preset to 1 so that the 0 afterwards proves that closing without a button counts as
            // abort.
            ForceRebootReqForm.results = 1;
            Expect<ForceRebootReqForm>(f => f.Close());
            Application.Run(new ForceRebootReqForm());
            // The Idle handler only records a failing answer, so Done after the last Run rethrows
            // it and checks that every expected dialog appeared.
            Done();
            Assert.Equal(0, ForceRebootReqForm.results);
        }

        [Fact]
        public void PowerModeForm_in_German_its_Cancel_and_a_close_without_a_button_abort()
        {
            new Machine();
            Culture("de-DE");
            // Preset to 1 so that Cancel's 0 is visible.
            PowerModeForm.results = 1;
            Expect<PowerModeForm>(f =>
            {
                Assert.StartsWith("Warnung\n\nDas Netzteil", Text(f, "label1"));
                Assert.Equal("Erneut versuchen", Text(f, "button1"));
                Assert.Equal(10F, Field<Button>(f, "button1").Font.Size);
                Click(f, "button2");
            });
            Application.Run(new PowerModeForm());
            Assert.Equal(0, PowerModeForm.results);
            PowerModeForm.results = 1;
            Expect<PowerModeForm>(f => f.Close());
            Application.Run(new PowerModeForm());
            Done();
            Assert.Equal(0, PowerModeForm.results);
        }

        [Fact]
        public void InstallingForm_closes_itself_at_100_and_at_minus_1()
        {
            new Machine();
            Culture("fr-CA");
            InstallingForm.isNV = false;
            InstallingForm.progress = 40;
            Expect<InstallingForm>(f =>
            {
                Assert.StartsWith("Installation du VBIOS en cours...", Text(f, "label1"));
                Assert.IsType<NewProgressBar>(Field<ProgressBar>(f, "progressBar1"));
                Assert.True(f.Controls.Contains(Field<ProgressBar>(f, "progressBar1")));
                // Run blocks this thread, so a helper sets progress to 100 after 700 ms. The form
                // must then close itself, or Run never returns.
                new Thread(() => { Thread.Sleep(700); InstallingForm.progress = 100; }).Start();
            });
            Application.Run(new InstallingForm());
            InstallingForm.isNV = true;
            InstallingForm.progress = -1;
            // With isNV true, the bar is left out of the form. The answer does not close the form,
            // so progress -1 alone has to end Run.
            Expect<InstallingForm>(f => Assert.False(f.Controls.Contains(Field<ProgressBar>(f, "progressBar1"))));
            Application.Run(new InstallingForm());
            Done();
            // progress is static and shared with Program.Run, so it is put back to 0.
            InstallingForm.progress = 0;
        }

        [Fact]
        public void InstallFail_adds_the_code_and_names_the_board_for_a_missing_XG_Mobile()
        {
            new Machine();
            Culture("es-MX");
            InstallFail.errorNum = 402;
            Loaded(new InstallFail(), f =>
            {
                // A non-zero errorNum is appended in brackets. 0 adds nothing. For an XGAMD
                // package, 202 instead names the board from the registry and shows no code, while
                // AMD keeps "(202)".
                Assert.Equal("\n\nNo se puede realizar la actualización de VBIOS.(402)", Text(f, "label1"));
                Assert.Equal("Aceptar", Text(f, "button1"));
            });
            InstallFail.errorNum = 0;
            Loaded(new InstallFail(), f => Assert.Equal("\n\nNo se puede realizar la actualización de VBIOS.", Text(f, "label1")));
            InstallFail.errorNum = 202;
            InstallFail.VbType = "XGAMD";
            Loaded(new InstallFail(), f => Assert.Equal("\n\nNo se puede realizar la actualización de VBIOS. Asegúrese de que XG Mobile esté conectado a GA402X y activado correctamente.", Text(f, "label1")));
            InstallFail.VbType = "AMD";
            Loaded(new InstallFail(), f => Assert.EndsWith("(202)", Text(f, "label1")));
        }

        [Fact]
        public void RestartForm_offers_Yes_and_No_in_German()
        {
            new Machine();
            Culture("de-CH");
            RestartForm.restart = true;
            Loaded(new RestartForm(), f =>
            {
                Assert.Equal("Ja", Text(f, "button3"));
                Assert.Equal("Nein", Text(f, "button1"));
                // With restart true, button3 ("Ja") is visible.
                Assert.True(Field<Button>(f, "button3").Visible);
            });
        }

        [Fact]
        public void Dialogs_move_with_a_drag_on_their_text()
        {
            new Machine();
            Loaded(new InstallFail(), f =>
            {
                Point start = f.Location;
                // The handlers are called directly. A press at (10, 5) and a move to (40, 25)
                // shift the form by (30, 20). After MouseUp, a move with no button held must not
                // shift it further.
                Invoke(f, "label1_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
                Invoke(f, "label1_MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 25, 0));
                Invoke(f, "label1_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 40, 25, 0));
                Invoke(f, "label1_MouseMove", new MouseEventArgs(MouseButtons.None, 0, 90, 90, 0));
                Assert.Equal(new Point(start.X + 30, start.Y + 20), f.Location);
            });
        }

        /// <summary>
        /// Finds a non-public instance method by name and calls it with the form itself as sender.
        /// </summary>
        static void Invoke(Form form, string handler, MouseEventArgs e)
        {
            form.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { form, e });
        }

        [Fact]
        public void NewProgressBar_fills_its_share_of_the_width_less_4_pixels()
        {
            using (Bitmap bitmap = new Bitmap(204, 20))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // (204 - 4) * 50 / 100 = 100 pixels are filled, so column 99 is DarkRed and column
                // 100 is not. Row 18 of the 20-pixel height stays unfilled.
                Bar bar = new Bar { Maximum = 100, Value = 50, Size = new Size(204, 20) };
                bar.Paint(new PaintEventArgs(graphics, new Rectangle(0, 0, 204, 20)));
                Assert.Equal(Color.DarkRed.ToArgb(), bitmap.GetPixel(99, 10).ToArgb());
                Assert.NotEqual(Color.DarkRed.ToArgb(), bitmap.GetPixel(100, 10).ToArgb());
                Assert.NotEqual(Color.DarkRed.ToArgb(), bitmap.GetPixel(50, 18).ToArgb());
            }
        }

        /// <summary>
        /// Exposes the protected OnPaint so the bar can paint into a bitmap without a window.
        /// </summary>
        class Bar : NewProgressBar
        {
            public void Paint(PaintEventArgs e) => OnPaint(e);
        }
    }
}
