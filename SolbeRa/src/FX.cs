/*
 * Sets up a 2048-pixel spectrometer on its CCD_SONY_ILX554B_Seires base and sends integration
 * times to it as a five-byte USB command. The constructor sizes the Wavelength and Counts arrays,
 * opens the instruction layer for the given device index and calls OpenSpectrometer. It then
 * writes the current IntegrationTime and selects trigger mode 0, in that order.
 */
using System;
using System.Collections.Generic;
using CyUSB;
namespace SolbeRa
{
    class FX : CCD_SONY_ILX554B_Seires
    {
        FX(int index, USBDeviceList usbdl)
        {
            this.ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            this.ClassName = "FX";
            this.NumberOfPixels = 2048;
            this.Wavelength = new double[NumberOfPixels];
            this.Counts = new double[NumberOfPixels];
            this.instruction.OpenSpectrometerInstruction(index);

            OpenSpectrometer(index);
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            //设置触发方式，默认为normal SetTriggerMode(0)
            this.SetTriggerMode(0);
        }
        private static FX singleton;

        /// <summary>
        /// Each call builds a new FX, which opens the device again, and overwrites the stored
        /// reference; an earlier instance is never handed back.
        /// </summary>
        public static FX GetInstance(int index, USBDeviceList usbdl)
        {
            singleton = new FX(index, usbdl); 
            return singleton;
        }
        private static readonly object syncObject = new object();


        /// <summary>
        /// Packs intTime*2400 big-endian into bytes 1 to 4 after command byte 0x02, and values
        /// below 1 are sent as 1. Example: 10 gives 24000 = 0x00005DC0, so the buffer is 02 00 00
        /// 5D C0.
        /// </summary>
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            int intValue;
            if (intTime < 1)
            {
                IntegrationTime = intTime;
                intTime = 1;
                intValue = intTime * 2400;

                int outLen = 5;
                byte[] buf = new byte[outLen];
                buf[0] = 0x02;
                buf[1] = Convert.ToByte((intValue / 256 / 256 / 256) % 256);
                buf[2] = Convert.ToByte((intValue / 256 / 256) % 256);
                buf[3] = Convert.ToByte((intValue / 256) % 256);
                buf[4] = Convert.ToByte(intValue % 256);

                instruction.OutEndPoint.XferData(ref buf, ref outLen);

            }
            else
            {
                IntegrationTime = intTime;
                intValue = intTime * 2400;

                int outLen = 5;
                byte[] buf = new byte[outLen];
                buf[0] = 0x02;
                buf[1] = Convert.ToByte((intValue / 256 / 256 / 256) % 256);
                buf[2] = Convert.ToByte((intValue / 256 / 256) % 256);
                buf[3] = Convert.ToByte((intValue / 256) % 256);
                buf[4] = Convert.ToByte(intValue % 256);

                instruction.OutEndPoint.XferData(ref buf, ref outLen);
            }
        }
    }
}
