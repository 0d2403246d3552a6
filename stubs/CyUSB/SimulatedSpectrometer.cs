// Part of the CyUSB stand-in: simulated spectrometers that answer the byte protocol of SolbeRa
// (SpectrometerInstruction, OptionalFeaturesInstruction). Not real hardware, not the vendor's code.
// FX: 2048 pixels, integration time in 1/2400 ms, ready poll 0xED. NOVA (NOVA.V3.0): 1024 pixels,
// 1/250 ms, ready poll 0xDD, with a TEC cooler and fan. A device keeps its state (calibration slots,
// integration time, cooler) while the program runs, also across unplugging.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace CyUSB
{
    internal class SimulatedSpectrometer
    {
        // Product ids as in SolbeRa's NAME_PIDS.FX and NAME_PIDS.NOVAV3.
        private const ushort PID_FX = 0x1002;
        private const ushort PID_NOVAV3 = 0x1009;
        private const double AMBIENT = 25.0;

        private static readonly Dictionary<string, SimulatedSpectrometer> devices = new Dictionary<string, SimulatedSpectrometer>();

        public readonly string Product;
        public readonly ushort ProductID;
        private readonly int pixels;
        private readonly int ticksPerMs;
        private readonly bool hasTEC;
        private readonly byte[][] slots = new byte[20][];
        private readonly Random noise;

        private double integrationTime = 100;   // ms
        private DateTime frameStart = DateTime.UtcNow;
        private byte[] reply81;
        private byte[] reply82;
        private bool fanOn, tecOn;
        private double setPoint = AMBIENT, temperature = AMBIENT;
        private DateTime temperatureTime = DateTime.UtcNow;

        /// <summary>The device named by a setting line "MODEL SERIAL"; null for an unknown model.</summary>
        public static SimulatedSpectrometer Get(string line)
        {
            lock (devices)
            {
                SimulatedSpectrometer device;
                if (!devices.TryGetValue(line, out device))
                {
                    string[] parts = line.Split(' ');
                    string serial = parts.Length > 1 ? parts[1] : parts[0] + "00000001";
                    switch (parts[0].ToUpperInvariant())
                    {
                        case "FX":
                            device = new SimulatedSpectrometer("FX", PID_FX, 2048, 2400, false, serial,
                                "199.83", "0.4612", "-1.162E-05", "0", "ILX554B");
                            break;
                        case "NOVA":
                            device = new SimulatedSpectrometer("NOVA.V3.0", PID_NOVAV3, 1024, 250, true, serial,
                                "189.5", "0.7135", "-1.45E-05", "0", "S7031");
                            break;
                        default:
                            return null;
                    }
                    devices[line] = device;
                }
                return device;
            }
        }

        private SimulatedSpectrometer(string product, ushort pid, int pixels, int ticksPerMs, bool hasTEC, string serial,
            string c0, string c1, string c2, string c3, string detector)
        {
            Product = product;
            ProductID = pid;
            this.pixels = pixels;
            this.ticksPerMs = ticksPerMs;
            this.hasTEC = hasTEC;
            noise = new Random(serial.GetHashCode());
            // Factory calibration: serial, wavelength c0..c3 (pixel n = 1..N), stray light,
            // nonlinearity c0..c7 (1, 0, ...: a linear detector), then the information strings.
            string[] text = { serial, c0, c1, c2, c3, "0", "1", "0", "0", "0", "0", "0", "0", "0", "0",
                "SLIT 25UM", detector + "-" + serial.Substring(Math.Max(0, serial.Length - 4)), "PCB V2.0", null, "FW 1.00" };
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i] = new byte[16];
                if (text[i] != null) Encoding.ASCII.GetBytes(text[i], 0, Math.Min(16, text[i].Length), slots[i], 0);
            }
        }

        /// <summary>A bulk transfer: commands on 0x01, replies on 0x81, spectrum frames on 0x82.</summary>
        public bool Transfer(byte address, byte[] buf, ref int len)
        {
            lock (this)
            {
                if (address == 0x01) return Command(buf, len);
                byte[] reply = address == 0x81 ? reply81 : address == 0x82 ? reply82 : null;
                if (reply == null) return false;    // nothing to send: the read times out
                if (address == 0x81) reply81 = null; else reply82 = null;
                len = Math.Min(len, reply.Length);
                Array.Copy(reply, buf, len);
                return true;
            }
        }

        private bool Command(byte[] buf, int len)
        {
            if (len < 1) return false;
            switch (buf[0])
            {
                case 0x02:  // integration time: 02 + big-endian ticks
                    integrationTime = (double)((buf[1] << 24) | (buf[2] << 16) | (buf[3] << 8) | buf[4]) / ticksPerMs;
                    frameStart = DateTime.UtcNow;
                    break;
                case 0x05:  // read information slot N; memory past the 20 slots reads erased (0xFF)
                    reply81 = new byte[16];
                    if (buf[1] < slots.Length) Array.Copy(slots[buf[1]], reply81, 16);
                    else for (int i = 0; i < 16; i++) reply81[i] = 0xFF;
                    break;
                case 0x06:  // write information slot N: 06 N + 16 bytes
                    if (len < 18 || buf[1] >= slots.Length) return false;
                    Array.Copy(buf, 2, slots[buf[1]], 0, 16);
                    break;
                case 0x09:  // take the frame integrated since the last one
                    reply82 = Frame();
                    frameStart = DateTime.UtcNow;
                    break;
                case 0x0A:  // trigger mode 0A 00 <mode>: only the normal (free running) mode is simulated
                    break;
                case 0x70:  // fan 70 01|00 00
                    if (hasTEC) fanOn = buf[1] == 1;
                    break;
                case 0x71:  // cooler 71 01|00 00
                    if (hasTEC) { UpdateTemperature(); tecOn = buf[1] == 1; }
                    break;
                case 0x73:  // set point 73 hi lo: tenths of a degree, sign in bit 15
                    if (hasTEC) { UpdateTemperature(); setPoint = Decode(buf[1], buf[2]); }
                    break;
                case 0x72:  // cooler temperature: reply 72 00 hi lo, same encoding
                    if (!hasTEC) return false;
                    UpdateTemperature();
                    int tenths = (int)Math.Round(Math.Abs(temperature) * 10);
                    reply81 = new byte[10];
                    reply81[0] = 0x72;
                    reply81[2] = (byte)((tenths >> 8) | (temperature < 0 ? 0x80 : 0));
                    reply81[3] = (byte)tenths;
                    break;
            }
            return true;
        }

        /// <summary>Vendor requests on the control endpoint: 0xED / 0xDD read the ready flag
        /// (0x11 once the integration time has passed since the last frame).</summary>
        public bool Request(byte direction, byte code, byte[] buf, ref int len)
        {
            if (direction == 0x00) return true;
            if ((code != 0xED && code != 0xDD) || len < 1) return false;
            bool ready;
            lock (this) ready = (DateTime.UtcNow - frameStart).TotalMilliseconds >= integrationTime;
            if (!ready) Thread.Sleep(1);    // a control transfer takes about a millisecond
            buf[0] = ready ? (byte)0x11 : (byte)0x00;
            len = 1;
            return true;
        }

        /// <summary>2×N bytes, little-endian: a dark offset plus a lamp-like shape that grows with the
        /// integration time, and a little noise, clipped to 16 bits.</summary>
        private byte[] Frame()
        {
            byte[] frame = new byte[2 * pixels];
            for (int i = 0; i < pixels; i++)
            {
                double x = (i + 0.5) / pixels;
                double lamp = Math.Exp(-Math.Pow((x - 0.45) / 0.22, 2)) + 0.3 * Math.Exp(-Math.Pow((x - 0.62) / 0.006, 2));
                double gaussian = noise.NextDouble() + noise.NextDouble() + noise.NextDouble() - 1.5;
                double counts = 800 + 400 * integrationTime * lamp + 16 * gaussian;
                ushort value = (ushort)Math.Max(0, Math.Min(65535, Math.Round(counts)));
                frame[2 * i] = (byte)value;
                frame[2 * i + 1] = (byte)(value >> 8);
            }
            return frame;
        }

        private void UpdateTemperature()
        {
            DateTime now = DateTime.UtcNow;
            double target = tecOn ? setPoint : AMBIENT;
            temperature += (target - temperature) * (1 - Math.Exp(-(now - temperatureTime).TotalSeconds / 1.5));
            temperatureTime = now;
        }

        private static double Decode(byte high, byte low)
        {
            double tenths = ((high & 0x7F) << 8) | low;
            return (high & 0x80) != 0 ? -tenths / 10 : tenths / 10;
        }
    }
}
