/*
 * Drives a 256-pixel spectrometer with thermoelectric cooling, using CyUSB endpoints held by the
 * base class's instruction object. Construction opens the instruction channel, the spectrometer
 * and the TEC controller, waits, sends two vendor control requests, reads the dead-pixel list from
 * the device and pushes the current integration time. DeadPixelsProcessor later patches Counts
 * from that list. The TEC and fan calls forward to the shared tecController, and temperature reads
 * are skipped while SendSpectrumFlag is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CyUSB;
namespace SolbeRa
{
    /// <summary>
    /// NIR2500的派生类。
    /// </summary>
    class NIR2500 : CCD_Hamamatsu_G9208_Seires
    {
        /// <summary>
        /// Overwritten by every GetInstance call, so it only ever refers to the most recently built
        /// instance.
        /// </summary>
        private static NIR2500 singleton;
        /// <summary>
        /// Zero-based pixel indexes reported by the device, filled once by GetDeadPixels during
        /// construction and read by DeadPixelsProcessor.
        /// </summary>
        private IList<int> deadPixels;
        private NIR2500(int index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            ClassName = "NIR2500";
            NumberOfPixels = 256;
            // Sized only after NumberOfPixels is set; DeadPixelsProcessor indexes Counts with
            // device-reported pixel numbers, so this length bounds what it can touch.
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];
            IsTECControl = true;
            // The instruction channel and the TEC controller are opened before any endpoint
            // transfer below, and the 500 ms pause comes before the first control request.
            instruction.OpenNIRSpectrometerInstruction(index);
            OpenSpectrometer(index);
            tecController.OpenTECController(usbdl, index);
            System.Threading.Thread.Sleep(500);
            SetMode_Origin();
            SmoothOff();
            GetDeadPixels();
            // Sends whatever IntegrationTime the base class holds at this point, so the device and
            // the property agree from the start.
            SetIntegrationTimeToSpectrometer(IntegrationTime);
        }
        public static NIR2500 GetInstance(int index, USBDeviceList usbdl)
        {
            // Each call builds and opens a new device object rather than reusing the one already
            // stored in singleton.
            singleton = new NIR2500(index, usbdl);
            return singleton;
        }
        public override void SetIntegrationTimeToSpectrometer(Int32 intTime)
        {
            IntegrationTime = intTime;
            // Example: intTime 1 gives 50000 = 0x0000C350, sent as 02 00 00 C3 50. A negative
            // intTime, or one above 42949 whose product no longer fits in an Int32, ends in an
            // OverflowException instead of a transfer.
            int num = intTime * 50000;//数据格式0x00XXYYYY
            Int32 length = 5;
            byte[] bytes = new byte[length];
            bytes[0] = Convert.ToByte(0x02);
            // Bytes 1 to 4 carry num big-endian, most significant byte first, after the 0x02
            // command byte.
            bytes[1] = Convert.ToByte(num / 0x100/0x100/0x100%0x100);
            bytes[2] = Convert.ToByte(num / 0x100/0x100%0x100);
            bytes[3] = Convert.ToByte(num/0x100%0x100);
            bytes[4] = Convert.ToByte(num%0x100);
            ((CyUSBEndPoint)instruction.OutEndPoint).XferData(ref bytes, ref length);
        }
        private void SetMode_Origin()
        {
            // ReqType 0x40 is a host-to-device vendor request addressed to the device; with a
            // zero-length buffer, only ReqCode and Value carry information.
            instruction.CtrlEndPoint.Direction = Convert.ToByte(0x00);
            instruction.CtrlEndPoint.Target = Convert.ToByte(0x00);
            instruction.CtrlEndPoint.ReqType = Convert.ToByte(0x40);
            instruction.CtrlEndPoint.ReqCode = Convert.ToByte(0x0D);
            instruction.CtrlEndPoint.Value = Convert.ToUInt16(0x120E);
            instruction.CtrlEndPoint.Index = Convert.ToUInt16(0x0000);
            Int32 Length = 0;
            byte[] Buffer = new byte[Length];
            instruction.CtrlEndPoint.XferData(ref Buffer, ref Length);
        }
        private void GetDeadPixels()
        {
            deadPixels = new List<Int32>();
            // Two-byte query 0x05 0x18; the reply is read from InEndPoint1 below.
            int num = 2;
            byte[] buffer = new byte[num];
            buffer[0] = 0x05;
            buffer[1] = 0x18;
            ((CyUSBEndPoint)instruction.OutEndPoint).XferData(ref buffer, ref num);
            int num1 = 16;
            byte[] cmd = new byte[num1];
            bool ok = ((CyUSBEndPoint)instruction.InEndPoint1).XferData(ref cmd, ref num1);
            if (ok)
            {
                // Reply layout: byte 0 holds the count, then one 1-based pixel number per byte.
                // Example: a reply of 02 0A 80 gives deadPixels {9, 127}. A count above 15 reads
                // past the 16-byte buffer and throws IndexOutOfRangeException, and a failed read
                // leaves the list empty.
                int count = Convert.ToInt32(cmd[0]);
                for (int i = 0; i < count; i++)
                {
                    deadPixels.Add(Convert.ToInt32(cmd[i + 1]) - 1);
                }
            }

        }
        /// <summary>
        /// 死点处理
        /// </summary>
        public override void DeadPixelsProcessor()
        {
            int num = deadPixels.Count;
            for (int i = 0; i < num; i++)
            {
                // Pixels above index 1 take the mean of both neighbours, index 1 copies index 2,
                // and index 0 is left as measured. Example: dead index 9 becomes (Counts[8] +
                // Counts[10]) / 2.
                if (deadPixels[i] > 1)
                {
                    Counts[deadPixels[i]] = (Counts[deadPixels[i] - 1] + Counts[deadPixels[i] + 1]) / 2;
                }
                else if (deadPixels[i] == 1)
                {
                    Counts[deadPixels[i]] = Counts[deadPixels[i] + 1];
                }
            }
        }
        private void SmoothOff()
        {
            instruction.CtrlEndPoint.Direction = Convert.ToByte(0x00);
            instruction.CtrlEndPoint.Target = Convert.ToByte(0x00);
            instruction.CtrlEndPoint.ReqType = Convert.ToByte(0x40);
            instruction.CtrlEndPoint.ReqCode = Convert.ToByte(0x0D);
            instruction.CtrlEndPoint.Value = Convert.ToUInt16(0x1900);
            instruction.CtrlEndPoint.Index = Convert.ToUInt16(0x0000);
            Int32 Length = 0;
            byte[] Buffer = new byte[Length];
            instruction.CtrlEndPoint.XferData(ref Buffer, ref Length);
        }
        /// <summary>
        /// Identical to SmoothOff except for Value: 0x1901 here against 0x1900 there, so the two
        /// requests differ only in the low byte.
        /// </summary>
        private void SmoothOn()
        {
            instruction.CtrlEndPoint.Direction = Convert.ToByte(0x00);
            instruction.CtrlEndPoint.Target = Convert.ToByte(0x00);
            instruction.CtrlEndPoint.ReqType = Convert.ToByte(0x40);
            instruction.CtrlEndPoint.ReqCode = Convert.ToByte(0x0D);
            instruction.CtrlEndPoint.Value = Convert.ToUInt16(0x1901);
            instruction.CtrlEndPoint.Index = Convert.ToUInt16(0x0000);
            Int32 Length = 0;
            byte[] Buffer = new byte[Length];
            instruction.CtrlEndPoint.XferData(ref Buffer, ref Length);
        }
        /// <summary>
        /// 传感器制冷温度设置。
        /// </summary>
        public override void SetTECTemperature(Double intTemp)
        {
            // Passes 1 as the second argument, the same value getTECTemperature uses when reading.
            tecController.SetTECTemperature(intTemp, 1);
        }

        public override Double getTECTemperature()
        {
            // While SendSpectrumFlag is set, the device is not queried and the last cached
            // Temperature is returned; ReadTemperatureFlag is raised only around the actual read.
            if (SendSpectrumFlag == false)
            {
                ReadTemperatureFlag = true;
                Temperature = tecController.getTECTemperature(1);
                ReadTemperatureFlag = false;
                return Temperature;
            }
            else
                return Temperature;
        }

        public override void SetFanOn()
        {
            tecController.SetFanOn();
        }

        public override void SetFanOff()
        {
            tecController.SetFanOff();
        }

        public override void SetTECOn()
        {
            tecController.SetTECOn();
        }

        public override void SetTECOff()
        {
            tecController.SetTECOff();
        }

        private static readonly Object syncObject = new Object();

    }
}
