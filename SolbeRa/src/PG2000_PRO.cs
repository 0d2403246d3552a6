/*
 * Drives a 2048-pixel spectrometer labelled "PG2000-Pro" over USB on top of the inherited
 * S10420-series base. Construction sets up the processor list and pixel arrays, opens the device
 * through the instruction object and the base, and then pushes the current integration time and
 * trigger mode 0, in that order. GetInstance creates a fresh instance on every call and overwrites
 * the stored one.
 */
using System;
using System.Collections.Generic;
using CyUSB;

namespace SolbeRa
{
    class PG2000_PRO : CCD_Hamamatsu_S10420_Seires
    {
        //singleton
        private static PG2000_PRO singleton; // singleton object is created when the class is initialized
        private static readonly object syncObject = new object(); // make a dummy object object to do the sync on

        private PG2000_PRO(int index, USBDeviceList usbdl)
        {
            ProcessorList = new System.Collections.Generic.List<Processor>();

            instruction.UsbDevList = usbdl;
            ClassName = "PG2000-Pro";

            NumberOfPixels = 2048;
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];
            instruction.OpenSpectrometerInstruction(index);

            OpenSpectrometer(index);

            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);
        }

        public static PG2000_PRO GetInstance(int index, USBDeviceList usbdl)
        {
            singleton = new PG2000_PRO(index, usbdl);
            return singleton;
        }
        /// <summary>
        /// Set the integration time of the spectrometer.
        /// </summary>
        /// <param name="intTime"></param>
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            // Requests below 10 are stored as given in IntegrationTime, but the device is sent 10.
            // For example, a request of 5 leaves IntegrationTime at 5 while the hardware receives
            // 2500.
            if (intTime < 10)
            {
                IntegrationTime = intTime;
                intTime = 10;
                // The device value is intTime times 250, sent big-endian after opcode 0x02, unlike
                // the little-endian NOVA command. For example, 100 gives 25000 = 0x61A8, so the
                // packet is 0x02, 0x00, 0x00, 0x61, 0xA8.
                int tempTime = intTime * 250;

                int lgth = 5;

                byte[] scopeInfoCommand = new byte[lgth];
                scopeInfoCommand[0] = 0x02;
                scopeInfoCommand[1] = Convert.ToByte(tempTime / 256 / 256 / 256 % 256);
                scopeInfoCommand[2] = Convert.ToByte(tempTime / 256 / 256 % 256);
                scopeInfoCommand[3] = Convert.ToByte(tempTime / 256 % 256);
                scopeInfoCommand[4] = Convert.ToByte(tempTime % 256);

                instruction.OutEndPoint.XferData(ref scopeInfoCommand, ref lgth);
            }
            else
            {
                IntegrationTime = intTime;
                int tempTime = intTime * 250;

                int lgth = 5;

                byte[] scopeInfoCommand = new byte[lgth];
                scopeInfoCommand[0] = 0x02;
                scopeInfoCommand[1] = Convert.ToByte(tempTime / 256 / 256 / 256 % 256);
                scopeInfoCommand[2] = Convert.ToByte(tempTime / 256 / 256 % 256);
                scopeInfoCommand[3] = Convert.ToByte(tempTime / 256 % 256);
                scopeInfoCommand[4] = Convert.ToByte(tempTime % 256);

                instruction.OutEndPoint.XferData(ref scopeInfoCommand, ref lgth);
            }
        }
    }
}
