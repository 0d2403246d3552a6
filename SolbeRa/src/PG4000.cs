/*
 * Sets up a 3648-pixel spectrometer on top of CCD_TOSHIBA_TCD1304_Seires. The private constructor
 * gives the instruction object the device list, sizes Wavelength and Counts before
 * OpenSpectrometer writes into Wavelength, and opens the device. It then sends the current
 * integration time and trigger mode 0. The integration-time setter clamps the time to at least 4
 * for the device, multiplies it by 4000, and sends a five-byte bulk message on the out endpoint.
 */
using System;
using System.Collections.Generic;
using CyUSB;
using System.Windows.Forms;

namespace SolbeRa
{
    class PG4000 : CCD_TOSHIBA_TCD1304_Seires
    {
        private static PG4000 singleton = null;

        /**
		* Constructor to build spectrometer with index of UsbDeviceList
		* @param index
		* @param usbdl
		*/
        private PG4000(int index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            ClassName = "PG4000";
            NumberOfPixels = 3648;
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];

            instruction.OpenSpectrometerInstruction(index);

            OpenSpectrometer(index);

            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);
        }

        public static PG4000 GetInstance(int index, USBDeviceList usbdl)
        {
            // Each call creates and opens a fresh instance and replaces the one held in singleton.
            singleton = new PG4000(index, usbdl);
            return singleton;
        }

        /**
         * set Intergration time and send bulk message to spectrometer
         * @param intTime --> Intergration time
         */
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            // Takes the same instance lock as the base SendSpectrum and getSpecReadyFlag, so the
            // integration time never changes in the middle of a frame read.
            lock (this)
            {
                int value;
                int length;
                byte[] temp;

                if (intTime < 4)
                {
                    // A value below 4 is stored in IntegrationTime as given, while the device is
                    // sent 4. For example, 2 is kept as 2 but 16000 is sent.
                    IntegrationTime = intTime;
                    intTime = 4;

                    value = intTime * 4000;
                    length = 5;
                    temp = new byte[length];
                    temp[0] = 2;
                    // Sends command byte 2 and then value high byte first. For intTime 10, value
                    // is 40000, sent as 2, 0, 0, 156, 64.
                    temp[1] = Convert.ToByte((value / 256 / 256 / 256) % 256);
                    temp[2] = Convert.ToByte((value / 256 / 256) % 256);
                    temp[3] = Convert.ToByte((value / 256) % 256);
                    temp[4] = Convert.ToByte(value % 256);
                    ((CyUSBEndPoint)(instruction.OutEndPoint)).XferData(ref temp, ref length);
                }
                else
                {
                    IntegrationTime = intTime;
                    value = intTime * 4000;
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
        }
        private static readonly object syncObject = new object();
    }
}
