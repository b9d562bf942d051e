/*
 * Drives the whole program through Harness. Each test writes a saved setup and a pad named Test
 * Pad, runs Program.Main, and passes a script of steps that the harness timer retries until each
 * returns true. Press steps change the held pad buttons and wait until the program has polled
 * them. Expect steps compare the keyboard and mouse event log exactly and then clear it. Every
 * script must end with all forms closed, either through a final Guide.Close or through the menu
 * action itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Absorber.Tests
{
    /// <summary>Jobs 5 to 8, from Program.Main with a saved setup: typing, the mouse, the guide and its tray menu.</summary>
    public class GuideTests
    {
        // Device flags of the slots, as Harness.Mapping assigns them.
        private const int R1 = 7, SE = 9, L1 = 6, Circle = 1, ST = 8, R3 = 11, L3 = 10;

        /// <summary>
        /// Key-down entry as the log writes it. Down(0x0D) gives "keybd_event vk=0xD flags=0x0",
        /// because the code is formatted in hex with no padding.
        /// </summary>
        private static string Down(int vk) { return "keybd_event vk=0x" + vk.ToString("X") + " flags=0x0"; }

        /// <summary>
        /// Same format as Down, with flags 0x2, the key-up flag of keybd_event.
        /// </summary>
        private static string Up(int vk) { return "keybd_event vk=0x" + vk.ToString("X") + " flags=0x2"; }

        /// <summary>
        /// This looks the guide up again on every read. It is null while no visible FormGuide is
        /// open.
        /// </summary>
        private static FormGuide Guide { get { return Harness.Open<FormGuide>(); } }

        /// <summary>Runs Program.Main with a saved setup; the steps start once the guide polls, and the guide is closed after them.</summary>
        private static void RunGuide(Harness h, params Func<bool>[] steps)
        {
            h.Save("Test Pad");
            h.Hold("");
            // First the script waits for the guide. Then Press() with no flags waits for a poll
            // that sees nothing held, and the log is cleared, so later Expect steps see only
            // events caused by the test's own presses.
            var all = new List<Func<bool>> { () => Guide != null, h.Press(), Harness.Do(h.ClearLog) };
            all.AddRange(steps);
            // The guide is closed last so that Main can return. Run fails if any form is still
            // open about 100 ticks after the final step.
            all.Add(Harness.Do(() => Guide.Close()));
            h.Run(new string[0], all.ToArray());
        }

        /// <summary>Steps that press these flags one after another, then release them all.</summary>
        private static Func<bool>[] Chord(Harness h, params int[] flags)
        {
            // Flags are added one at a time, so the first flag is already held when the next one
            // arrives. For example, Chord(h, R1, Circle) yields Press(7), Press(7, 1) and then
            // Press().
            return Enumerable.Range(1, flags.Length).Select(n => h.Press(flags.Take(n).ToArray())).Concat(new[] { h.Press() }).ToArray();
        }

        private static Func<bool> Expect(Harness h, params string[] log)
        {
            // Compares the whole log, in order and exactly, and then empties it, so each Expect
            // covers only the events since the previous one.
            return Harness.Do(() => { Assert.Equal(log, h.Log()); h.ClearLog(); });
        }

        /// <summary>Clicks a tray menu item after this step, as a modal form it opens would hold the step.</summary>
        private static void ClickMenu(string text)
        {
            // Single throws when no menu item, or more than one, carries this text.
            var item = Guide.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
            // BeginInvoke posts the click, so the current step can return before any modal form
            // the click opens starts blocking the UI thread.
            Guide.BeginInvoke((Action)item.PerformClick);
        }

        [Fact]
        public void ButtonsTypeTheirKeysWithModifiersRepeatAndModeSwitch()
        {
            using (var h = new Harness())
            {
                var steps = new List<Func<bool>>();
                steps.AddRange(Chord(h, Circle));
                // ○ alone types Enter (0x0D) as a down followed by an up.
                steps.Add(Expect(h, Down(0x0D), Up(0x0D)));
                steps.AddRange(Chord(h, R1, Circle));
                // With R1 held, ○ gives the A key (0x41) with no modifier around it.
                steps.Add(Expect(h, Down(0x41), Up(0x41)));
                // SE ○ is Copy: Ctrl around C.
                steps.AddRange(Chord(h, SE, Circle));
                steps.Add(Expect(h, Down(0x11), Down(0x43), Up(0x43), Up(0x11)));
                // ST with R1 held switches nothing; ST alone switches to mode 1.
                steps.AddRange(Chord(h, R1, ST));
                steps.Add(Harness.Do(() => Assert.Equal(0, KeyFunction.currentMode)));
                steps.AddRange(Chord(h, ST));
                steps.Add(Harness.Do(() => Assert.Equal(1, KeyFunction.currentMode)));
                // Mode 1, L1 ○ is "!": Shift around 1.
                steps.AddRange(Chord(h, L1, Circle));
                steps.Add(Expect(h, Down(0x10), Down(0x31), Up(0x31), Up(0x10)));
                // Held, ○ repeats after the delay.
                steps.Add(h.Press(Circle));
                // Keeps ○ held until Enter has gone down at least twice. The second press can come
                // only from auto-repeat.
                steps.Add(() => h.Log().Count(l => l == Down(0x0D)) >= 2);
                steps.Add(h.Press());
                RunGuide(h, steps.ToArray());
            }
        }

        [Fact]
        public void SticksMoveAndScrollAndR3L3Click()
        {
            using (var h = new Harness())
            {
                // The first step holds the left stick fully right (X 65535) and up (Y 0) and the
                // right stick up (Rz 0). The wait accepts once a move of (6, -6) and a wheel event
                // of 15 both appear anywhere in the log. Press() then recentres everything at
                // 32767.
                var steps = new List<Func<bool>>
                {
                    // Left stick right and up, right stick up: full steps.
                    Harness.Do(() => h.Hold("", -1, 65535, 0, 0)),
                    () => h.Log().Contains("mouse_event flags=0x1 dx=6 dy=-6 data=0") && h.Log().Contains("mouse_event flags=0x800 dx=0 dy=0 data=15"),
                    h.Press(),
                    Harness.Do(h.ClearLog),
                };
                steps.AddRange(Chord(h, R3));
                steps.AddRange(Chord(h, L3));
                // The exact match means centred sticks add no moves. R3 gives a left button down
                // then up (0x2, 0x4), and L3 gives a right button down then up (0x8, 0x10).
                steps.Add(Expect(h, "mouse_event flags=0x2 dx=0 dy=0 data=0", "mouse_event flags=0x4 dx=0 dy=0 data=0",
                    "mouse_event flags=0x8 dx=0 dy=0 data=0", "mouse_event flags=0x10 dx=0 dy=0 data=0"));
                RunGuide(h, steps.ToArray());
            }
        }

        [Fact]
        public void GuideShowsTheKeysOfModeAndModifierAndCanBeDragged()
        {
            using (var h = new Harness())
            {
                // Reads the private field by name through reflection. The test breaks if the field
                // is renamed.
                var icon = typeof(FormGuide).GetField("notifyIconMain", BindingFlags.NonPublic | BindingFlags.Instance);
                System.Drawing.Icon before = null;
                Func<string, string> label = name => Harness.Text(Guide, name);
                var steps = new List<Func<bool>>
                {
                    Harness.Do(() =>
                    {
                        // In mode 0 with nothing held, each name suffix is paired in order with
                        // the text its guide label must show.
                        Assert.Equal(new[] { "Enter", "BS", "Space", "Tab", "→", "↓", "←", "↑", "ABCモード" },
                            new[] { "A", "B", "Y", "X", "Right", "Down", "Left", "Up", "Mode" }.Select(n => label("labelGuide" + n)));
                        // The current icon is kept so a later step can check that switching modes
                        // replaces it.
                        before = ((NotifyIcon)icon.GetValue(Guide)).Icon;
                    }),
                    h.Press(R1),
                    Harness.Do(() => Assert.Equal(new[] { "a", "h" }, new[] { label("labelGuideA"), label("labelGuideUp") })),
                    h.Press(SE),
                    // SE shows its face buttons and leaves the directions blank.
                    Harness.Do(() => Assert.Equal(new[] { "Copy", "" }, new[] { label("labelGuideA"), label("labelGuideRight") })),
                    h.Press(),
                    Harness.Do(() => Assert.Equal("Enter", label("labelGuideA"))),
                };
                steps.AddRange(Chord(h, ST));
                steps.Add(h.Press(R1));
                steps.Add(Harness.Do(() =>
                {
                    // After ST the guide is in mode 1, so R1 ○ shows "1" and the mode label
                    // changes.
                    Assert.Equal(new[] { "1", "123モード" }, new[] { label("labelGuideA"), label("labelGuideMode") });
                    // This checks only that the icon is a different object, not what it looks
                    // like.
                    Assert.NotSame(before, ((NotifyIcon)icon.GetValue(Guide)).Icon);
                }));
                steps.Add(h.Press());
                var start = System.Drawing.Point.Empty;
                steps.Add(Harness.Do(() =>
                {
                    // Calls the protected OnMouseDown and OnMouseMove through reflection, pressing
                    // at (10, 10) and moving to (30, 25). The guide must follow the pointer,
                    // moving 20 to the right and 15 down.
                    start = Guide.Location;
                    var raise = typeof(Control).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
                    raise.Single(m => m.Name == "OnMouseDown").Invoke(Guide, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
                    raise.Single(m => m.Name == "OnMouseMove").Invoke(Guide, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0) });
                }));
                // Waits for one more fresh poll before reading the guide's location.
                steps.Add(h.Press());
                steps.Add(Harness.Do(() => Assert.Equal(new System.Drawing.Point(start.X + 20, start.Y + 15), Guide.Location)));
                RunGuide(h, steps.ToArray());
            }
        }

        [Fact]
        public void TrayMenuShowsAboutAndResetAsksFirst()
        {
            using (var h = new Harness())
            {
                // The step returns false until a message box is open. It then clicks the button
                // whose text matches the name of the given result.
                Func<DialogResult, Func<bool>> answer = result => () =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return false;
                    box.Controls.OfType<Button>().Single(b => b.Text == result.ToString()).PerformClick();
                    return true;
                };
                h.Save("Test Pad");
                h.Hold("");
                // No step closes the guide after the last answer, so Run passes only if confirming
                // 初期化 closes every form on its own. Cancel must leave AbsorberSettings in place,
                // and OK must delete it.
                h.Run(new string[0],
                    () => Guide != null,
                    Harness.Do(() => ClickMenu("Absorberについて")),
                    () => Harness.Open<FormAbout>() != null,
                    Harness.Do(() => Assert.Equal("Absorber", Harness.Text(Harness.Open<FormAbout>(), "labelName"))),
                    Harness.Click<FormAbout>("buttonOK"),
                    () => Harness.Open<FormAbout>() == null,
                    Harness.Do(() => ClickMenu("初期化")),
                    answer(DialogResult.Cancel),
                    Harness.Do(() => Assert.True(File.Exists("AbsorberSettings"))),
                    Harness.Do(() => ClickMenu("初期化")),
                    answer(DialogResult.OK));
                Assert.False(File.Exists("AbsorberSettings"));
            }
        }

        [Fact]
        public void TrayMenuExitEnds()
        {
            using (var h = new Harness())
            {
                h.Save("Test Pad");
                h.Hold("");
                // Clicking 終了 alone must close every form so that Main returns, and the settings
                // file must stay.
                h.Run(new string[0], () => Guide != null, Harness.Do(() => ClickMenu("終了")));
                Assert.True(File.Exists("AbsorberSettings"));
            }
        }
    }
}
