/*
 * These tests build the state the guide starts from, then move it one tick at a time by setting
 * held buttons or stick values. Key and mouse events are checked through the harness log, and Tick
 * calls the button read, the key step and the mouse step in that order. Each test checks one rule:
 * press order, the modifier, key repeat, stick steps, clicks, and the key map table.
 */
using System.Linq;
using Xunit;

namespace Absorber.Tests
{
    /// <summary>The rules that the jobs rest on, one guide tick at a time through the controller and user32 stand-ins.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Virtual key 0xD is Enter. Flags 0 marks a key-down, and 0x2 marks the matching key-up.
        /// </summary>
        private const string Enter = "keybd_event vk=0xD flags=0x0";

        /// <summary>The program's state after the choice and a saved setup, as the guide starts it.</summary>
        private static Harness Ready()
        {
            // The steps follow a fixed order. The pad is chosen before SetJoystick, and
            // GameButton.CreateInstance must run before the mapping is copied into devButtonNum.
            // The caller disposes the harness it gets back.
            var h = new Harness();
            h.Hold("");
            Gamepad.GetDevice();
            Gamepad.selectDevice = Gamepad.devices[0];
            Gamepad.SetJoystick();
            GameButton.CreateInstance();
            Harness.Mapping.CopyTo(GameButton.devButtonNum, 0);
            KeyFunction.CreateInstance();
            MouseFunction.FirstStep();
            return h;
        }

        /// <summary>One tick of the guide's timer with these device buttons held.</summary>
        private static void Tick(Harness h, string held, int times = 1)
        {
            // The held set applies to every repeat, so a times argument of 40 means 40 ticks with
            // the same buttons held.
            h.Hold(held);
            for (var i = 0; i < times; i++)
            {
                GameButton.GetButtonState();
                KeyFunction.GetModifyInputKey();
                MouseFunction.AllEvent();
            }
        }

        [Fact]
        public void GamepadReadsButtonsPovAndSticksThroughTheStandIn()
        {
            using (var h = new Harness())
            {
                // The fields are name, 12 buttons, buttons 3 and 11 held, then a POV value and
                // four axes. POV 9000 sets flag 13, the second POV direction after the 12 buttons.
                h.Pads("Test Pad;12;3 11;9000;65535;0;32767;0");
                Assert.Equal(1, Gamepad.GetDevice());
                Gamepad.selectDevice = Gamepad.devices[0];
                Gamepad.SetJoystick();
                Gamepad.GetState();
                // 12 buttons, then the POV's up, right, down and left.
                Assert.Equal(16, Gamepad.devButtonFlg.Length);
                Assert.Equal(new[] { 3, 11, 13 }, Enumerable.Range(0, 16).Where(i => Gamepad.devButtonFlg[i] == 1));
                Assert.Equal(new[] { 5000, 5000, 0, 5000 },
                    new[] { Gamepad.xLeftStickState, Gamepad.yLeftStickState, Gamepad.xRightStickState, Gamepad.yRightStickState });
            }
        }

        [Fact]
        public void PressOrderAppendsNewPressesAndDropsReleasedOnes()
        {
            using (var h = Ready())
            {
                var order = new System.Collections.Generic.List<int[]>();
                // Devices 7, 1, 5 and 6 map to game slots 0, 5, 1 and 2. Releasing 7 shifts 5 to
                // the front, and an empty hold clears every slot to -1.
                foreach (var held in new[] { "7", "7 1", "1", "1 5 6", "" })
                {
                    Tick(h, held);
                    order.Add(GameButton.pushButtonOrder.Take(4).ToArray());
                }
                Assert.Equal(new[] { 0, -1, -1, -1 }, order[0]);
                Assert.Equal(new[] { 0, 5, -1, -1 }, order[1]);
                Assert.Equal(new[] { 5, -1, -1, -1 }, order[2]);
                // R2 and L1 together are appended in slot order.
                Assert.Equal(new[] { 5, 1, 2, -1 }, order[3]);
                Assert.Equal(new[] { -1, -1, -1, -1 }, order[4]);
            }
        }

        [Fact]
        public void ModifierCountsOnlyWhenHeldBeforeTheInputAndTheLastOneWins()
        {
            using (var h = Ready())
            {
                // ○ then R1: Enter only.
                Tick(h, "1");
                // R1 pressed after ○ is not a modifier. Only ○'s Enter is sent: down when pressed,
                // up on the release.
                Tick(h, "1 7");
                Tick(h, "");
                // R1, then R2, then ○: R2's row, "i".
                Tick(h, "7");
                // Holding R1, then R2, produces no key. When ○ arrives, R2 is the most recent
                // modifier, so ○ sends R2's row entry, virtual key 0x49.
                Tick(h, "7 5");
                Tick(h, "7 5 1");
                Tick(h, "");
                Assert.Equal(new[] { Enter, "keybd_event vk=0xD flags=0x2", "keybd_event vk=0x49 flags=0x0", "keybd_event vk=0x49 flags=0x2" }, h.Log());
            }
        }

        [Fact]
        public void HeldKeyRepeatsFromTheThirtiethTickEveryThirdAndStDoesNot()
        {
            using (var h = Ready())
            {
                var downs = new System.Collections.Generic.List<int>();
                for (var i = 0; i < 34; i++)
                {
                    Tick(h, "1");
                    // downs[i] counts Enter downs after tick i+1. The first comes on tick 1, the
                    // repeat on tick 31 and the next on tick 34, so repeats come every third tick.
                    downs.Add(h.Log().Count(l => l == Enter));
                }
                Assert.Equal(1, downs[29]);
                Assert.Equal(2, downs[30]);
                Assert.Equal(2, downs[32]);
                Assert.Equal(3, downs[33]);

                Tick(h, "");
                // Holding St for 40 ticks must leave currentMode at 1, so St does not repeat the
                // way ○ does.
                Tick(h, "8", 40);
                Assert.Equal(1, KeyFunction.currentMode);
            }
        }

        [Fact]
        public void StickStepsFollowTheThresholds()
        {
            using (var h = Ready())
            {
                // X and Y get the same value. Below 2000 the step is 0; up to 3125 it is 1. Each
                // further 375 adds one, so 3126, 3501, 3876, 4251 and 4626 give 2 to 6. Negative
                // values mirror this.
                var moves = new[] { 1999, 2000, 3125, 3126, 3501, 3876, 4251, 4626, -1999, -2000, -4626 };
                foreach (var x in moves)
                {
                    Gamepad.xLeftStickState = x;
                    Gamepad.yLeftStickState = x;
                    MouseFunction.MovePoint();
                }
                // Each line's third and fourth fields lose a three-character prefix. The vertical
                // step always has the opposite sign to the stick.
                Assert.Equal(new[] { "0 0", "1 -1", "1 -1", "2 -2", "3 -3", "4 -4", "5 -5", "6 -6", "0 0", "-1 1", "-6 6" },
                    h.Log(true).Select(l => l.Split(' ')[2].Substring(3) + " " + l.Split(' ')[3].Substring(3)));

                h.ClearLog();
                foreach (var y in new[] { 1999, 2000, 3500, 3501, 4501, -2000, -4501 })
                {
                    Gamepad.yRightStickState = y;
                    MouseFunction.MoveWheel();
                }
                // 1999 produces no wheel line, so six lines answer seven inputs. The wheel keeps
                // the stick's sign and gives 1 up to 3500, 7 from 3501 and 15 at 4501.
                Assert.Equal(new[] { "1", "1", "7", "15", "-1", "-15" }, h.Log().Select(l => l.Split('=').Last()));
            }
        }

        [Fact]
        public void ClicksGoDownOnThePressAndUpOnTheRelease()
        {
            using (var h = Ready())
            {
                // R3 is device button 11, L3 is 10.
                foreach (var held in new[] { "11", "11", "", "", "10", "10", "" })
                {
                    h.Hold(held);
                    Gamepad.GetState();
                    MouseFunction.ClickMotion();
                }
                // These are the standard mouse_event flags. R3 gives a left down and then a left
                // up; L3 gives a right down and then a right up. Two reads of the same held state
                // send only one event.
                Assert.Equal(new[] { "0x2", "0x4", "0x8", "0x10" }, h.Log().Select(l => l.Split(' ')[1].Substring(6)));
            }
        }

        [Fact]
        public void EveryKeyMapCellNamesAKeyCode()
        {
            using (var h = Ready())
            {
                // Row 0 and column 0 are headers. Cell [0, 1] of the first map names ○, which is
                // why the loops start at 1.
                Assert.Equal("○", KeyFunction.keyMap[0][0, 1]);
                foreach (var map in KeyFunction.keyMap)
                {
                    for (var row = 1; row <= 6; row++)
                    {
                        for (var col = 1; col <= 8; col++)
                        {
                            var code = int.Parse(map[row, col]);
                            // Each cell holds a row index into keyCode. Column 5 of that row must
                            // be a virtual-key code from 1 to 254, and column 6 must not be empty.
                            Assert.InRange(int.Parse(KeyFunction.keyCode[code, 5]), 1, 254);
                            Assert.NotEmpty(KeyFunction.keyCode[code, 6]);
                        }
                    }
                }
            }
        }
    }
}
