// Stand-in for the Cypress CyUSB library, which can't be had here; not the vendor's code. It holds only
// the members that SolbeRa calls, and behind them simulated spectrometers (SimulatedSpectrometer.cs).
// Which devices are plugged in is a setting: the file named by the environment variable CYUSB_DEVICES,
// one device a line, "MODEL SERIAL" (MODEL is FX or NOVA). Without the variable, or while the file is
// missing, one FX is plugged in. The file is read again every 250 ms: a line added raises DeviceAttached,
// a line removed raises DeviceRemoved, so unplugging and plugging can be tried while the program runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace CyUSB
{
    public static class CyConst
    {
        public const byte DEVICES_CYUSB = 0x01;
    }

    public class USBEventArgs : EventArgs
    {
        public ushort VendorID;
        public ushort ProductID;
    }

    public abstract class USBDevice
    {
        public string Product { get; protected set; }
        public ushort ProductID { get; protected set; }
        public byte USBAddress { get; protected set; }
    }

    public class CyUSBDevice : USBDevice
    {
        public CyControlEndPoint ControlEndPt;
        private readonly CyBulkEndPoint[] bulkEndPoints;
        internal readonly SimulatedSpectrometer Simulated;
        internal volatile bool Attached = true;

        internal CyUSBDevice(SimulatedSpectrometer simulated, byte address)
        {
            Simulated = simulated;
            Product = simulated.Product;
            ProductID = simulated.ProductID;
            USBAddress = address;
            ControlEndPt = new CyControlEndPoint { Device = this };
            bulkEndPoints = new CyBulkEndPoint[4];
            byte[] addresses = { 0x01, 0x81, 0x82, 0x86 };
            for (int i = 0; i < addresses.Length; i++)
                bulkEndPoints[i] = new CyBulkEndPoint { Device = this, Address = addresses[i] };
        }

        public CyUSBEndPoint EndPointOf(byte addr)
        {
            foreach (CyBulkEndPoint endPoint in bulkEndPoints)
                if (endPoint.Address == addr) return endPoint;
            return null;
        }
    }

    public abstract class CyUSBEndPoint
    {
        internal CyUSBDevice Device;
        internal byte Address;

        public uint TimeOut { get; set; }
        public uint NtStatus { get; protected set; }

        /// <summary>OUT endpoints send buf[0..len) to the device; IN endpoints fill buf and set len.
        /// A transfer that the device does not answer (or an unplugged device) returns false.</summary>
        public virtual bool XferData(ref byte[] buf, ref int len)
        {
            bool ok = Device.Attached && Device.Simulated.Transfer(Address, buf, ref len);
            NtStatus = ok ? 0u : 0xC0000001u;
            return ok;
        }
    }

    public class CyBulkEndPoint : CyUSBEndPoint
    {
    }

    public class CyControlEndPoint : CyUSBEndPoint
    {
        public byte Direction { get; set; }
        public byte Target { get; set; }
        public byte ReqType { get; set; }
        public byte ReqCode { get; set; }
        public ushort Value { get; set; }
        public ushort Index { get; set; }

        public bool Read(ref byte[] buf, ref int len)
        {
            Direction = 0x80;
            return XferData(ref buf, ref len);
        }

        /// <summary>A vendor request: Direction 0x80 reads into buf, 0x00 sends buf.</summary>
        public override bool XferData(ref byte[] buf, ref int len)
        {
            bool ok = Device.Attached && Device.Simulated.Request(Direction, ReqCode, buf, ref len);
            NtStatus = ok ? 0u : 0xC0000001u;
            return ok;
        }
    }

    public class USBDeviceList
    {
        public event EventHandler DeviceAttached;
        public event EventHandler DeviceRemoved;

        private const ushort VENDOR_ID = 0x4658;
        private readonly object pollLock = new object();
        private readonly Timer watch;
        private List<string> lines = new List<string>();
        private List<CyUSBDevice> devices = new List<CyUSBDevice>();

        public USBDeviceList(byte deviceMask)
        {
            string file = Environment.GetEnvironmentVariable("CYUSB_DEVICES");
            Poll(file);
            if (!string.IsNullOrEmpty(file))
                watch = new Timer(Poll, file, 250, 250);
        }

        public int Count
        {
            get { return devices.Count; }
        }

        public USBDevice this[int index]
        {
            get
            {
                List<CyUSBDevice> list = devices;
                return index >= 0 && index < list.Count ? list[index] : null;
            }
        }

        private static List<string> ReadSetting(string file)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                result.Add("FX FX00000001");
                return result;
            }
            try
            {
                foreach (string line in File.ReadAllLines(file))
                    if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
                        result.Add(string.Join(" ", line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)));
            }
            catch (IOException)
            {
                return null;    // being written: try again on the next poll
            }
            return result;
        }

        /// <summary>Brings the list in line with the setting, then raises one event per device that
        /// left or came.</summary>
        private void Poll(object file)
        {
            if (!Monitor.TryEnter(pollLock)) return;
            try
            {
                List<string> wanted = ReadSetting((string)file);
                if (wanted == null || string.Join("\n", wanted) == string.Join("\n", lines)) return;
                List<CyUSBDevice> removed = new List<CyUSBDevice>(), added = new List<CyUSBDevice>();
                List<CyUSBDevice> next = new List<CyUSBDevice>();
                for (int i = 0; i < wanted.Count; i++)
                {
                    int old = lines.IndexOf(wanted[i]);
                    CyUSBDevice device = old >= 0 ? devices[old] : null;
                    if (device == null)
                    {
                        SimulatedSpectrometer simulated = SimulatedSpectrometer.Get(wanted[i]);
                        if (simulated == null) continue;
                        device = new CyUSBDevice(simulated, (byte)(i + 1));
                        added.Add(device);
                    }
                    next.Add(device);
                }
                foreach (CyUSBDevice device in devices)
                    if (!next.Contains(device))
                    {
                        device.Attached = false;
                        removed.Add(device);
                    }
                lines = wanted;
                devices = next;
                foreach (CyUSBDevice device in removed) Raise(DeviceRemoved, device);
                foreach (CyUSBDevice device in added) Raise(DeviceAttached, device);
            }
            finally
            {
                Monitor.Exit(pollLock);
            }
        }

        private void Raise(EventHandler handler, CyUSBDevice device)
        {
            if (handler == null) return;
            try
            {
                handler(this, new USBEventArgs { VendorID = VENDOR_ID, ProductID = device.ProductID });
            }
            catch (Exception e)
            {
                // The real library raises these from the window's message loop; here a failing
                // handler is reported instead of ending the program from the timer thread.
                Console.Error.WriteLine(e);
            }
        }
    }
}
