/*
 * Sets up a 2048-pixel spectrometer on top of CCD_SONY_ILX554B_Seires. The private constructor
 * gives the instruction object the USB device list, sizes Wavelength and Counts, and opens the
 * device. It then sends the current integration time and trigger mode 0. GetInstance is the only
 * way to build one. The integration-time setter multiplies the time by 2400 and sends the result
 * as a five-byte bulk message on the out endpoint.
 */
using System;
using System.Collections.Generic;
using CyUSB;
using System.Windows.Forms;

namespace  SolbeRa
{
	class FX_TEC : CCD_SONY_ILX554B_Seires
    {
        private static FX_TEC singleton = null;

        /**
		* Constructor to build spectrometer with index of UsbDeviceList
		* @param index
		* @param usbdl
		*/
        private FX_TEC(int index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            // The device list is set before the instruction object is opened with index.
            instruction.UsbDevList = usbdl;
            ClassName = "FX-TEC";
            NumberOfPixels = 2048;
            // The arrays are sized to NumberOfPixels before the device is opened and before any
            // spectrum is read into Counts.
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];

            instruction.OpenSpectrometerInstruction(index);

            OpenSpectrometer(index);

            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);
        }

        public static FX_TEC GetInstance(int index, USBDeviceList usbdl)
        {
            // Each call builds and opens a new instance and replaces whatever singleton held
            // before.
            singleton = new FX_TEC(index, usbdl);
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
                // A value below 1 is stored in IntegrationTime as given, but the device is sent 1.
                IntegrationTime = intTime;
                intTime = 1;

                value = intTime * 2400;
                length = 5;
                temp = new byte[length];
                temp[0] = 2;
                // Packs value big-endian after command byte 2. For intTime 10, value is 24000,
                // sent as 2, 0, 0, 93, 192.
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
