/*
 * Sets up a 2048-pixel spectrometer on top of CCD_SONY_ILX554B_Seires. The private constructor
 * gives the instruction object the device list, sizes Wavelength and Counts, and opens the device.
 * It then sends the current integration time and trigger mode 0. The integration-time setter
 * multiplies the time by 2400 and sends it in a five-byte bulk message on the out endpoint.
 */
using System;
using System.Collections.Generic;
using CyUSB;
using System.Windows.Forms;

namespace  SolbeRa
{
    class PG2000 : CCD_SONY_ILX554B_Seires
    {
        private static PG2000 singleton = null;

        /**
		* Constructor to build spectrometer with index of UsbDeviceList
		* @param index
		* @param usbdl
		*/
        private PG2000(int index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            // The device list must be in place before OpenSpectrometerInstruction is called with
            // index.
            instruction.UsbDevList = usbdl;
            ClassName = "PG2000";
            NumberOfPixels = 2048;
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];

            instruction.OpenSpectrometerInstruction(index);

            OpenSpectrometer(index);

            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);
        }

        public static PG2000 GetInstance(int index, USBDeviceList usbdl)
        {
            // Each call constructs and opens a new instance and overwrites the stored singleton.
            singleton = new PG2000(index, usbdl);
            return singleton;
        }

        /**
         * set Intergration time and send bulk message to spectrometer
         * @param intTime --> Intergration time
         */
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            int value;
            int length;
            byte[] temp;

            if (intTime < 1)
            {
                // A value below 1 is kept in IntegrationTime unchanged, while the device receives
                // 1 instead.
                IntegrationTime = intTime;
                intTime = 1;

                value = intTime * 2400;
                length = 5;
                temp = new byte[length];
                temp[0] = 2;
                // Sends command byte 2 followed by value high byte first. For intTime 5, value is
                // 12000, sent as 2, 0, 0, 46, 224.
                temp[1] = Convert.ToByte((value / 256 / 256 / 256) % 256);
                temp[2] = Convert.ToByte((value / 256 / 256) % 256);
                temp[3] = Convert.ToByte((value / 256) % 256);
                temp[4] = Convert.ToByte(value % 256);
                ((CyUSBEndPoint)(instruction.OutEndPoint)).XferData(ref temp, ref length);
            }
            else
            {
                IntegrationTime = intTime;
                value = intTime * 2400;
                length = 5;
                temp = new byte[length];
                temp[0] = 2;
                temp[1] = Convert.ToByte((value / 256 / 256 / 256) % 256);
                temp[2] = Convert.ToByte((value / 256 / 256) % 256);
                temp[3] = Convert.ToByte((value / 256) % 256);
                temp[4] = Convert.ToByte(value % 256);
                ((CyUSBEndPoint)(instruction.OutEndPoint)).XferData(ref temp, ref length);
            }
        }
        private static readonly object syncObject = new object();
    }
}
