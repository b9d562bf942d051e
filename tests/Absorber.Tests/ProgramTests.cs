/*
 * Each test starts the whole program with arguments and hands Harness.Run a series of steps that
 * act on whichever form is open, after setting up pads, held buttons or a saved settings file.
 * Judging by the steps, each one returns false while what it waits for has not appeared and true
 * once its work is done. The steps run in the order given. Afterwards the tests check the form
 * types in Seen, the settings file and the static state left on Gamepad and GameButton.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Absorber.Tests
{
    /// <summary>Jobs 1 to 4: the start, the controller choice, the button setup and the saved setup.</summary>
    public class ProgramTests
    {
        /// <summary>
        /// An empty argument list starts the normal path, where button setup and the guide follow
        /// the choice; the monitor test passes "/monitor" instead.
        /// </summary>
        private static readonly string[] NoArgs = new string[0];

        [Fact]
        public void NoControllerShowsTheMessageAndEnds()
        {
            // No Pads or Hold call is made, so no controller exists. The only window expected is a
            // message box captioned Absorber, and the choice form must never open.
            using (var h = new Harness())
            {
                string caption = null;
                h.Run(NoArgs, () =>
                {
                    // The step returns false until some form is open. It then reads the first
                    // form's caption and closes it so the run can finish.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault();
                    if (box == null) return false;
                    caption = box.Text;
                    box.Close();
                    return true;
                });
                Assert.Equal("Absorber", caption);
                Assert.DoesNotContain(typeof(FormDeviceSelect), h.Seen);
            }
        }

        [Fact]
        public void ChoosingTheSecondControllerSetsItUp()
        {
            using (var h = new Harness())
            {
                // Each pad string begins with the name and the button count, so the two pads
                // differ in name and in button count (12 and 16).
                h.Pads("First Pad;12;;-1;32767;32767;32767;32767", "Second Pad;16;;-1;32767;32767;32767;32767");
                string[] listed = null;
                h.Run(NoArgs,
                    () =>
                    {
                        // Waits for the choice form, records the names it lists and selects the
                        // second entry before OK is clicked.
                        var form = Harness.Open<FormDeviceSelect>();
                        if (form == null) return false;
                        var list = (ListBox)Harness.Find(form, "listBoxDevice");
                        listed = list.Items.Cast<string>().ToArray();
                        list.SelectedIndex = 1;
                        return true;
                    },
                    Harness.Click<FormDeviceSelect>("buttonOK"),
                    () => Harness.Open<FormButtonSetting>() != null,
                    // The second pad has 16 buttons, so its POV directions follow at 16 to 19.
                    () => Gamepad.devButtonFlg != null && Gamepad.devButtonFlg.Length == 20,
                    Harness.Click<FormButtonSetting>("buttonCancel"));
                Assert.Equal(new[] { "First Pad", "Second Pad" }, listed);
                Assert.Equal("Second Pad", Gamepad.selectDeviceName);
                // Assert.Same requires the chosen device object itself, not a copy with the same
                // name.
                Assert.Same(Gamepad.devices[1], Gamepad.selectDevice);
            }
        }

        [Fact]
        public void SixteenPressesAreSavedAndTheGuideOpens()
        {
            using (var h = new Harness())
            {
                // Holding nothing, with no Pads call, gives a single pad. The saved file's first
                // line later names it Test Pad.
                h.Hold("");
                // A release step comes before the first press, so every mapped press that follows
                // starts from no buttons held.
                var steps = new System.Collections.Generic.List<System.Func<bool>>
                {
                    Harness.Click<FormDeviceSelect>("buttonOK"),
                    () => Harness.Open<FormButtonSetting>() != null,
                    h.Press(),
                };
                // Each mapping number is pressed and then released, one press per entry, so the
                // setup receives sixteen separate presses.
                foreach (var flag in Harness.Mapping)
                {
                    steps.Add(h.Press(flag));
                    steps.Add(h.Press());
                }
                steps.Add(() => Harness.Open<FormGuide>() != null);
                steps.Add(Harness.Do(() => Harness.Open<FormGuide>().Close()));
                h.Run(NoArgs, steps.ToArray());

                // The file is read as Shift_JIS from the working directory. Its expected content
                // is the pad name followed by one mapping number per line.
                var saved = File.ReadAllLines("AbsorberSettings", System.Text.Encoding.GetEncoding("Shift_JIS"));
                Assert.Equal(new[] { "Test Pad" }.Concat(Harness.Mapping.Select(n => n.ToString())), saved);
            }
        }

        [Fact]
        public void CancellingTheChoiceEndsTheProgram()
        {
            using (var h = new Harness())
            {
                h.Hold("");
                // Cancelling the choice must end the run before button setup opens.
                h.Run(NoArgs, Harness.Click<FormDeviceSelect>("buttonCancel"));
                Assert.DoesNotContain(typeof(FormButtonSetting), h.Seen);
            }
        }

        [Fact]
        public void SavedSetupOpensTheGuideWithoutAsking()
        {
            using (var h = new Harness())
            {
                // The saved name matches the second of two pads, so the lookup must go by name. If
                // it went by position it would pick Other Pad.
                h.Pads("Other Pad;12;;-1;32767;32767;32767;32767", "Test Pad;12;;-1;32767;32767;32767;32767");
                h.Save("Test Pad");
                h.Run(NoArgs,
                    () => Harness.Open<FormGuide>() != null,
                    Harness.Do(() => Harness.Open<FormGuide>().Close()));
                Assert.DoesNotContain(typeof(FormDeviceSelect), h.Seen);
                Assert.Equal("Test Pad", Gamepad.selectDeviceName);
                Assert.Same(Gamepad.devices[1], Gamepad.selectDevice);
                // The mapping loaded from the saved file must equal the one the setup test writes.
                Assert.Equal(Harness.Mapping, GameButton.devButtonNum);
            }
        }

        [Fact]
        public void SavedControllerAbsentAsksAgainAndACancelledSetupOpensNoGuide()
        {
            using (var h = new Harness())
            {
                h.Hold("");
                // The saved name matches no pad, so the choice form must open again. Cancelling
                // the setup must leave no settings file and open no guide.
                h.Save("Gone Pad");
                h.Run(NoArgs,
                    Harness.Click<FormDeviceSelect>("buttonOK"),
                    Harness.Click<FormButtonSetting>("buttonCancel"));
                Assert.DoesNotContain(typeof(FormGuide), h.Seen);
                Assert.False(File.Exists("AbsorberSettings"));
            }
        }
    
        [Fact]
        public void MonitorSwitchShowsFlagsOrderAndKeysLive()
        {
            using (var h = new Harness())
            {
                h.Hold("");
                // Reads six labels from the monitor form in a fixed order: two game button flags,
                // the first two press-order slots, the modifier and the input.
                System.Func<string[]> shown = () => new[] { "labelGameButton0", "labelGameButton5", "labelPushOrder0", "labelPushOrder1", "labelCurrentModify", "labelCurrentInput" }
                    .Select(n => Harness.Text(Harness.Open<Form2>(), n)).ToArray();
                // With /monitor the monitor form follows the choice in place of button setup.
                // Device 7 then 1 sets game buttons 0 and 5 and orders them 0 then 5. Releasing
                // both returns the flags to 0 and the other labels to -1.
                h.Run(new[] { "/monitor" },
                    Harness.Click<FormDeviceSelect>("buttonOK"),
                    () => Harness.Open<Form2>() != null,
                    h.Press(),
                    h.Press(7),
                    h.Press(7, 1),
                    Harness.Do(() => Assert.Equal(new[] { "1", "1", "0", "5", "0", "5" }, shown())),
                    h.Press(),
                    Harness.Do(() => Assert.Equal(new[] { "0", "0", "-1", "-1", "-1", "-1" }, shown())),
                    Harness.Do(() => Harness.Open<Form2>().Close()));
                Assert.DoesNotContain(typeof(FormButtonSetting), h.Seen);
            }
        }
    }
}
