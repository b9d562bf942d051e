// Stand-in for Managed DirectX's DirectInput, which needs Windows and a real game controller.
// It holds only the members that Absorber calls. The attached controllers and their state come from
// a plain text pads file, named by DIRECTINPUT_PADS (pads.txt in the working directory when unset),
// read afresh on each GetDevices, Poll and state read. One line a controller:
//   product name;number of buttons;button numbers held;POV in 1/100 degree or -1;X;Y;Z;Rz
// with each axis raw from 0 to 65535. No file, or an empty one, means no controller attached.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.DirectX.DirectInput
{
    public enum DeviceClass { GameControl }

    public enum EnumDevicesFlags { AttachedOnly }

    public enum DeviceDataFormat { Joystick }

    public enum ParameterHow { ById }

    [Flags]
    public enum DeviceObjectTypeFlags { Axis = 0x3 }

    public class InputException : Exception { }

    public class NotAcquiredException : InputException { }

    public class InputLostException : InputException { }

    public static class Manager
    {
        public static List<DeviceInstance> GetDevices(DeviceClass deviceClass, EnumDevicesFlags flags)
        {
            var list = new List<DeviceInstance>();
            var pads = Device.ReadPads();
            for (var i = 0; i < pads.Count; i++)
            {
                list.Add(new DeviceInstance { InstanceGuid = new Guid(i, 0, 0, new byte[8]), ProductName = pads[i][0] });
            }
            return list;
        }
    }

    public class DeviceInstance
    {
        public Guid InstanceGuid { get; set; }
        public string ProductName { get; set; }
    }

    public class DeviceObjectInstance
    {
        public int ObjectId { get; set; }
    }

    public struct InputRange
    {
        public int Min, Max;

        public InputRange(int min, int max)
        {
            Min = min;
            Max = max;
        }
    }

    public class DeviceProperties
    {
        internal readonly Dictionary<int, InputRange> ranges = new Dictionary<int, InputRange>();

        public void SetRange(ParameterHow how, int objectId, InputRange range)
        {
            ranges[objectId] = range;
        }
    }

    public class JoystickState
    {
        internal byte[] buttons;
        internal int pov;

        public int X { get; internal set; }
        public int Y { get; internal set; }
        public int Z { get; internal set; }
        public int Rz { get; internal set; }

        public byte[] GetButtons() { return buttons; }

        public int[] GetPointOfView() { return new[] { pov, -1, -1, -1 }; }
    }

    public class Device
    {
        private const int ButtonType = 0xC;
        private readonly int index;
        private bool acquired;

        public Device(Guid instanceGuid)
        {
            index = BitConverter.ToInt32(instanceGuid.ToByteArray(), 0);
            Properties = new DeviceProperties();
        }

        public DeviceProperties Properties { get; private set; }

        /// <summary>The four axes X, Y, Z, Rz (ids 0x003, 0x103, 0x203, 0x303), then the buttons.</summary>
        public List<DeviceObjectInstance> Objects
        {
            get
            {
                var objects = new List<DeviceObjectInstance>();
                for (var i = 0; i < 4; i++) objects.Add(new DeviceObjectInstance { ObjectId = (int)DeviceObjectTypeFlags.Axis | i << 8 });
                var buttons = int.Parse(Pad()[1]);
                for (var i = 0; i < buttons; i++) objects.Add(new DeviceObjectInstance { ObjectId = ButtonType | i << 8 });
                return objects;
            }
        }

        public void SetDataFormat(DeviceDataFormat format) { }

        public void Acquire()
        {
            Pad();
            acquired = true;
        }

        public void Poll()
        {
            if (!acquired) throw new NotAcquiredException();
            Pad();
        }

        public JoystickState CurrentJoystickState
        {
            get
            {
                if (!acquired) throw new NotAcquiredException();
                var pad = Pad();
                var state = new JoystickState { buttons = new byte[int.Parse(pad[1])], pov = int.Parse(pad[3]) };
                foreach (var held in pad[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    state.buttons[int.Parse(held)] = 0x80;
                }
                state.X = Axis(pad, 0);
                state.Y = Axis(pad, 1);
                state.Z = Axis(pad, 2);
                state.Rz = Axis(pad, 3);
                return state;
            }
        }

        internal static List<string[]> ReadPads()
        {
            var path = Environment.GetEnvironmentVariable("DIRECTINPUT_PADS") ?? "pads.txt";
            var pads = new List<string[]>();
            if (!File.Exists(path)) return pads;
            foreach (var line in File.ReadAllLines(path))
            {
                if (line.Trim().Length > 0) pads.Add(line.Split(';'));
            }
            return pads;
        }

        /// <summary>This controller's line; a line that is gone means the controller was pulled out.</summary>
        private string[] Pad()
        {
            var pads = ReadPads();
            if (index >= pads.Count)
            {
                acquired = false;
                throw new InputLostException();
            }
            return pads[index];
        }

        /// <summary>Scales a raw 0..65535 axis into the range set for it, if any.</summary>
        private int Axis(string[] pad, int axis)
        {
            var raw = int.Parse(pad[4 + axis]);
            InputRange range;
            if (!Properties.ranges.TryGetValue((int)DeviceObjectTypeFlags.Axis | axis << 8, out range)) return raw;
            return (int)Math.Round(range.Min + raw * (double)(range.Max - range.Min) / 65535);
        }
    }
}
