/*
 * Drives a 256-pixel spectrometer with thermoelectric cooling over CyUSB. The constructor opens
 * the inherited instruction channel, the spectrometer and the TEC controller, waits, reads the
 * dead-pixel list, sends a smoothing-off request and pushes the inherited integration time.
 * Integration time goes out as a 5-byte message on the out endpoint. DeadPixelsProcessor later
 * patches Counts in place from the stored dead-pixel list. Temperature, fan and TEC calls pass
 * through to tecController.
 */
using System;
using CyUSB;
using System.Collections.Generic;
using System.Threading;

namespace SolbeRa
{
    internal class NIR1700 : CCD_Hamamatsu_G9203_Seires
    {
        private static readonly object syncObject = new object();
        /// <summary>
        /// Holds the instance built by the most recent GetInstance call.
        /// </summary>
        private static NIR1700 singleton;
        /// <summary>
        /// Zero-based pixel indices filled by GetDeadPixels during construction and read by
        /// DeadPixelsProcessor.
        /// </summary>
        private IList<int> deadPixels;

        private NIR1700(int index, USBDeviceList usbdl)
        {
            ProcessorList = new System.Collections.Generic.List<Processor>();

            instruction.UsbDevList = usbdl;

            ClassName = "NIR1700";

            NumberOfPixels = 256;

            Wavelength = new Double[NumberOfPixels];

            Counts = new Double[NumberOfPixels];

            IsTECControl = true;

            // The instruction channel is opened for this index before any of the endpoint
            // transfers below.
            instruction.OpenNIRSpectrometerInstruction(index);
            OpenSpectrometer(index);
            tecController.OpenTECController(usbdl, index);
            // Waits 500 ms after the TEC controller opens, before the first data exchange.
            Thread.Sleep(0x1f4);
            GetDeadPixels();
            SmoothOff();
            SetIntegrationTimeToSpectrometer(IntegrationTime);
        }



        public static NIR1700 GetInstance(int index, USBDeviceList usbdl)
        {
            // Each call constructs and opens a new device object and overwrites the stored one.
            singleton = new NIR1700(index, usbdl);
            return singleton;
        }

        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            IntegrationTime = intTime;
            // The requested time is scaled by 50000 and split big-endian after command byte 0x02.
            // For example, intTime 1 gives 50000 = 0x0000C350, so the bytes are 0x02 0x00 0x00
            // 0xC3 0x50. Above 42949 the int product leaves its range, and a negative remainder
            // makes Convert.ToByte throw OverflowException.
            var intergerTimeCount = intTime * 50000;
            int len = 5;
            var buf = new Byte[len];
            buf[0] = 0x02;
            buf[1] = Convert.ToByte(((intergerTimeCount / 256) / 256) / 256 % 256);
            buf[2] = Convert.ToByte((intergerTimeCount / 256) / 256 % 256);
            buf[3] = Convert.ToByte(intergerTimeCount / 256 % 256);
            buf[4] = Convert.ToByte(intergerTimeCount % 256);

            ((CyUSBEndPoint)(instruction.OutEndPoint)).XferData(ref buf, ref len);
        }

        /// <summary>
        /// Sends 0x05 0x18, then reads up to 16 bytes. On success, bytes 1 to 15 each become an
        /// index one lower, so a raw 0x20 gives pixel 31 and a raw 0 gives -1. The loop always
        /// takes 15 entries whatever byte 0 holds. On a failed read the list stays empty.
        /// </summary>
        private void GetDeadPixels()
        {
            deadPixels = new List<int>();
            int len = 2;
            var re = new Byte[len];
            re[0] = 0x05;
            re[1] = 0x18;
            ((CyUSBEndPoint)(instruction.OutEndPoint)).XferData(ref re, ref len);
            int len1 = 0x10;
            var buf = new Byte[len1];
            if (((CyUSBEndPoint)(instruction.InEndPoint1)).XferData(ref buf, ref len1))
            {
                int num = Convert.ToInt32(buf[0]);
                for (var i = 0; i < 15; i++)
                {
                    deadPixels.Add(Convert.ToInt32(buf[i + 1]) - 1);
                }
            }
        }


        /// <summary>
        /// A listed index above 1 becomes the mean of its neighbours: pixel 31 between 100 and 120
        /// becomes 110. Index 1 copies pixel 2. Indices 0 and below, such as the -1 from a raw zero
        /// byte, are left unchanged.
        /// </summary>
        public override void DeadPixelsProcessor()
        {
            int length = deadPixels.Count;
             for (var i = 0; i < length; i++)
             {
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
            // Vendor control request: bmRequestType 0x40 is host-to-device, vendor type, device
            // recipient. It carries request code 0x0D, value 0x1900 and no data stage, hence the
            // zero-length buffer.
            instruction.CtrlEndPoint.Direction = (0x00);
            instruction.CtrlEndPoint.Target = (0x00);
            instruction.CtrlEndPoint.ReqType = (0x40);
            instruction.CtrlEndPoint.ReqCode = (0x0D);
            instruction.CtrlEndPoint.Value = (0x1900);
            instruction.CtrlEndPoint.Index = (0x0000);
            
            int bytes = 0;
            var buff = new Byte[bytes];
            instruction.CtrlEndPoint.XferData(ref buff, ref bytes);
        }


        public override void SetTECTemperature(double intTemp)
        {
            // Passes 1 as the second argument to the controller.
            tecController.SetTECTemperature(intTemp,1);
        }

        public override double getTECTemperature()
        {
            // While SendSpectrumFlag is set, the cached Temperature is returned without touching
            // the TEC. Otherwise ReadTemperatureFlag stays raised only for the duration of the
            // read.
            if (!SendSpectrumFlag)
            {
                ReadTemperatureFlag = true;
                Temperature = tecController.getTECTemperature(1);
                ReadTemperatureFlag = false;
                return Temperature;
            }
            else
                return (double)Temperature;
        }

        /// <summary>
        /// The fan and TEC switches forward straight to tecController and keep no state here.
        /// </summary>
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
    }
}
