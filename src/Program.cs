/*
 * Entry point: allocates the button arrays, requires at least one attached controller, then picks
 * a startup path from the arguments and the AbsorberSettings file. A settings file naming an
 * attached controller restores the device and sixteen button numbers, and the guide opens only if
 * none of them is -1. Otherwise the user selects a device and sets buttons, and the guide opens if
 * the settings file exists afterwards.
 */
using System;
using System.Windows.Forms;

namespace Absorber
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// This must come before the settings loop below, which writes into devButtonNum.
			GameButton.CreateInstance();
			if(Gamepad.GetDevice() > 0)
			{
				// "/monitor" opens the button monitor (Form2) after the controller choice.
				if (args.Length > 0 && args[0] == "/monitor")
				{
					new FormDeviceSelect().ShowDialog();
					if (Gamepad.selectDeviceName != "none")
					{
						Gamepad.SetJoystick();
						new Form2().ShowDialog();
					}
				}
				else if (System.IO.File.Exists("AbsorberSettings"))
				{
					var deviceNum = -1;
					var lines = System.IO.File.ReadAllLines("AbsorberSettings", System.Text.Encoding.GetEncoding("Shift_JIS"));
					for (var i = 0; i < Gamepad.devicesName.Length; i++)
					{
						// The file's first line holds a device name; if several attached
						// controllers share it, the last one wins.
						if (lines[0] == Gamepad.devicesName[i]) deviceNum = i;
					}
					if (deviceNum != -1)
					{
						Gamepad.selectDevice = Gamepad.devices[deviceNum];
						Gamepad.selectDeviceName = Gamepad.devicesName[deviceNum];
						Gamepad.SetJoystick();
						for (var i = 0; i < GameButton.devButtonNum.Length; i++)
						{
							// The next sixteen lines hold button numbers; a shorter file or a
							// non-numeric line makes this throw.
							GameButton.devButtonNum[i] = int.Parse(lines[i+1]);
						}
						var unsetCnt = 0;
						for(var i = 0; i < GameButton.devButtonNum.Length; i++)
						{
							if (GameButton.devButtonNum[i] == -1) unsetCnt++;
						}
						if (unsetCnt == 0)
						{
							var formGuide = new FormGuide();
							formGuide.ShowDialog();
						}
					}
					else
					{
						var formDeviceSelect = new FormDeviceSelect();
						formDeviceSelect.ShowDialog();
						if (Gamepad.selectDeviceName != "none")
						{
							Gamepad.SetJoystick();
							// The old settings name a controller that is not attached.
							System.IO.File.Delete("AbsorberSettings");
							var formButtonSetting = new FormButtonSetting();
							formButtonSetting.ShowDialog();
							// The guide opens only if the settings file exists once the setting
							// form closes.
							if (System.IO.File.Exists("AbsorberSettings"))
							{
								var formGuide = new FormGuide();
								formGuide.ShowDialog();
							}
						}
					}

				}
				else
				{
					var formDeviceSelect = new FormDeviceSelect();
					formDeviceSelect.ShowDialog();
					if (Gamepad.selectDeviceName != "none")
					{
						Gamepad.SetJoystick();
						var formButtonSetting = new FormButtonSetting();
						formButtonSetting.ShowDialog();
						if (System.IO.File.Exists("AbsorberSettings"))
						{
							var formGuide = new FormGuide();
							formGuide.ShowDialog();
						}
					}
				}
			}
			else
			{
				MessageBox.Show("ゲームコントローラーを接続してから起動してください", "Absorber", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
