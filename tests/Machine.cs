using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvbeLia.Tests
{
    /// <summary>
    /// A scratch copy of the sample package (stubs/sample) as the current folder, with the WMI
    /// stand-in and Mono's registry pointed at it, and a VBiosConfigs that logs to memory.
    /// </summary>
    sealed class Machine
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "evbelia-test-" + Guid.NewGuid().ToString("N"));
        public readonly VBiosConfigs Configs;
        readonly MemoryStream log = new MemoryStream();

        static Machine()
        {
            string registry = Path.Combine(Path.GetTempPath(), "evbelia-test-registry");
            Directory.CreateDirectory(registry);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
        }

        public Machine()
        {
            string top = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(top, "stubs", "sample")))
                top = Path.GetDirectoryName(top);
            Copy(Path.Combine(top, "stubs", "sample"), Dir);
            Environment.CurrentDirectory = Dir;
            Environment.SetEnvironmentVariable("EVBELIA_WMI_DIR", Path.Combine(Dir, "wmi"));
            Bios("GA402X", "GA402X.310.0");
            Configs = new VBiosConfigs(new StreamWriter(log)) { myPath = Path.Combine(Dir, "packages") };
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
            InstallFail.errorNum = 0;
            InstallFail.VbType = "NV";
            Dialogs.Clear();
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public string Log => Encoding.UTF8.GetString(log.ToArray());

        public static void Bios(string board, string version)
        {
            const string key = "HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\BIOS";
            Registry.SetValue(key, "BaseBoardProduct", board);
            Registry.SetValue(key, "BIOSVersion", version);
        }

        /// <summary>Sets a key of configs.txt, or removes it when value is null.</summary>
        public Machine Config(string key, string value)
        {
            List<string> lines = File.ReadAllLines("configs.txt").Where(l => !l.StartsWith(key + "=")).ToList();
            if (value != null)
                lines.Add(key + "=" + value);
            File.WriteAllLines("configs.txt", lines);
            return this;
        }

        public Machine Wmi(string className, string text)
        {
            File.WriteAllText(Path.Combine(Dir, "wmi", className + ".txt"), text);
            return this;
        }

        public int Read()
        {
            Assert.Equal(0, Configs.readConfigs());
            return Configs.VbCount;
        }
    }

    /// <summary>
    /// Answers the dialogs that Application.Run shows, in the order they are expected; a dialog
    /// that comes out of turn is closed and recorded.
    /// </summary>
    static class Dialogs
    {
        static readonly Queue<KeyValuePair<Type, Action<Form>>> expected = new Queue<KeyValuePair<Type, Action<Form>>>();
        static readonly HashSet<Form> seen = new HashSet<Form>();
        public static readonly List<string> Shown = new List<string>();
        static Exception failure;

        static Dialogs()
        {
            Application.Idle += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || !seen.Add(form))
                        continue;
                    Shown.Add(form.GetType().Name);
                    try
                    {
                        if (expected.Count == 0 || expected.Peek().Key != form.GetType())
                            throw new InvalidOperationException(form.GetType().Name + " came out of turn");
                        expected.Dequeue().Value?.Invoke(form);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                        form.Close();
                    }
                }
            };
        }

        public static void Clear()
        {
            expected.Clear();
            Shown.Clear();
            failure = null;
        }

        /// <summary>Expects a dialog of type T next; answer is run on it once it shows (null: leave it).</summary>
        public static void Expect<T>(Action<T> answer) where T : Form
        {
            expected.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), answer == null ? null : (Action<Form>)(f => answer((T)f))));
        }

        /// <summary>Fails with what went wrong in an answer, or when an expected dialog never showed.</summary>
        public static void Done()
        {
            if (failure != null)
                throw new Exception("A dialog's answer failed", failure);
            Assert.Empty(expected);
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public static string Text(Form form, string control) => Field<Control>(form, control).Text;

        public static void Click(Form form, string button) => Field<Button>(form, button).PerformClick();

        /// <summary>Shows a form, hands it to check after Load has run, and closes it.</summary>
        public static void Loaded<T>(T form, Action<T> check) where T : Form
        {
            Expect<T>(f => { check(f); f.Close(); });
            Application.Run(form);
            Done();
        }
    }
}
