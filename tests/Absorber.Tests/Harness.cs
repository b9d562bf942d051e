using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Absorber.Tests
{
    /// <summary>
    /// A working directory of its own with the shipped data files, a pads file for the controller
    /// stand-in and a log for the user32 stand-in; runs Program.Main with a script of steps.
    /// </summary>
    public class Harness : IDisposable
    {
        public readonly string dir = Path.Combine(Path.GetTempPath(), "absorber-" + Guid.NewGuid().ToString("N"));
        private readonly string oldDir = Environment.CurrentDirectory;

        public Harness()
        {
            Directory.CreateDirectory(dir);
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(f => f.EndsWith(".csv") || f.EndsWith(".ico")))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            Environment.CurrentDirectory = dir;
            Environment.SetEnvironmentVariable("DIRECTINPUT_PADS", Path.Combine(dir, "pads.txt"));
            Environment.SetEnvironmentVariable("USER32_LOG", Path.Combine(dir, "user32.log"));
            File.WriteAllText("pads.txt", "");
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        /// <summary>Writes one pads line a controller: name;buttons;held;pov;X;Y;Z;Rz.</summary>
        public void Pads(params string[] lines)
        {
            File.WriteAllLines("pads.txt", lines);
        }

        /// <summary>A 12-button pad named Test Pad with these buttons held, sticks centred unless given.</summary>
        public void Hold(string held, int pov = -1, int x = 32767, int y = 32767, int rz = 32767)
        {
            Pads("Test Pad;12;" + held + ";" + pov + ";" + x + ";" + y + ";32767;" + rz);
        }

        /// <summary>The device flag of each GameButton slot, as Form2's legend has them: R1 R2 L1 L2 SE ○ × □ △ → ↓ ← ↑ ST R3 L3.</summary>
        public static readonly int[] Mapping = { 7, 5, 6, 4, 9, 1, 2, 3, 0, 13, 14, 15, 12, 8, 11, 10 };

        /// <summary>Writes AbsorberSettings as the button setup saves it.</summary>
        public void Save(string deviceName)
        {
            File.WriteAllLines("AbsorberSettings", new[] { deviceName }.Concat(Mapping.Select(n => n.ToString())), System.Text.Encoding.GetEncoding("Shift_JIS"));
        }

        /// <summary>The user32 log, less the idle pointer moves unless asked for.</summary>
        public List<string> Log(bool idle = false)
        {
            return File.Exists("user32.log")
                ? File.ReadAllLines("user32.log").Where(l => idle || l != "mouse_event flags=0x1 dx=0 dy=0 data=0").ToList()
                : new List<string>();
        }

        public void ClearLog()
        {
            File.Delete("user32.log");
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        public static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        public static string Text(Form form, string name)
        {
            return Find(form, name).Text;
        }

        /// <summary>Every form seen open while Program.Main ran.</summary>
        public readonly HashSet<Type> Seen = new HashSet<Type>();

        /// <summary>
        /// Runs Program.Main on a UI thread; a timer there takes the steps in turn, each repeated
        /// until it returns true. Fails when a step throws, a step is left, or a form stays open
        /// after the last step.
        /// </summary>
        public void Run(string[] args, params Func<bool>[] steps)
        {
            var next = 0;
            var idle = 0;
            Exception error = null;
            var thread = new Thread(() =>
            {
                // An exception in the program's handlers ends Main instead of opening a dialog.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
                var timer = new System.Windows.Forms.Timer { Interval = 20 };
                timer.Tick += (s, e) =>
                {
                    var open = Application.OpenForms.Cast<Form>().ToList();
                    foreach (var f in open) Seen.Add(f.GetType());
                    try
                    {
                        if (next < steps.Length && steps[next]()) next++;
                        if (next == steps.Length && ++idle > 100) throw new Exception("still open: " + string.Join(", ", open.Select(f => f.Name)));
                    }
                    catch (Exception ex)
                    {
                        error = error ?? new Exception("step " + next + " failed", ex);
                        next = steps.Length;
                        foreach (var f in open) f.Close();
                    }
                };
                timer.Start();
                try
                {
                    typeof(FormGuide).Assembly.EntryPoint.Invoke(null, new object[] { args });
                }
                catch (Exception ex)
                {
                    error = error ?? ex;
                    foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(60000))
            {
                thread.Abort();
                throw new TimeoutException("Program.Main did not return; steps taken: " + next);
            }
            if (error != null) throw error;
            Assert.Equal(steps.Length, next);
        }

        /// <summary>Holds these device flags (0 to 11 buttons, 12 to 15 the POV directions) and waits until the program has polled them.</summary>
        public Func<bool> Press(params int[] flags)
        {
            var written = false;
            int[] before = null;
            return () =>
            {
                if (!written)
                {
                    var pov = new[] { 0, 9000, 18000, 27000 }.Where((d, i) => flags.Contains(12 + i)).DefaultIfEmpty(-1).First();
                    Hold(string.Join(" ", flags.Where(f => f < 12)), pov);
                    before = Gamepad.devButtonFlg;
                    written = true;
                    return false;
                }
                // Each poll makes a new array, so a new one has read the file since it was written.
                var read = Gamepad.devButtonFlg;
                return read != before && Enumerable.Range(0, read.Length).All(i => (read[i] == 1) == flags.Contains(i));
            };
        }

        /// <summary>Waits for a form of type T and clicks its button of that name.</summary>
        public static Func<bool> Click<T>(string button) where T : Form
        {
            return () =>
            {
                var form = Open<T>();
                if (form == null) return false;
                ((Button)Find(form, button)).PerformClick();
                return true;
            };
        }

        public static Func<bool> Do(Action action)
        {
            return () => { action(); return true; };
        }
    }
}
