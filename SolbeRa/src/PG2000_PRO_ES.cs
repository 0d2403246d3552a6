/*
 * Sets up a 2048-pixel model on the Hamamatsu base and sends integration times as five-byte
 * commands. The constructor sizes Wavelength and Counts before the base OpenSpectrometer writes
 * placeholder wavelengths into them. It sends the integration time and normal trigger only after
 * OpenSpectrometerInstruction has opened the device.
 */
using System;
using System.Collections.Generic;
using CyUSB;

namespace SolbeRa
{
    class PG2000_PRO_ES : CCD_Hamamatsu_S11155_Seires
    {
        private static PG2000_PRO_ES singleton;

        private PG2000_PRO_ES(Int32 index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            ClassName = "PG2000-Pro+eS";
            NumberOfPixels = 2048;
            Wavelength = new Double[NumberOfPixels];
            Counts = new Double[NumberOfPixels];
            instruction.OpenSpectrometerInstruction(index);
            OpenSpectrometer(index);
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);	//default normal mode
        }

        /// <summary>
        /// Each call creates and opens a new instance.
        /// </summary>
        public static PG2000_PRO_ES GetInstance(Int32 index, USBDeviceList usbdl)
        {
            singleton = new PG2000_PRO_ES(index, usbdl);
            return singleton;
        }

        /// <summary>
        /// Requests below 2 (negative included) are sent as 2, while IntegrationTime keeps the
        /// requested value. The value sent is intTime × 4, big-endian after command byte 2; for
        /// example, 100 gives 400, sent as 2, 0, 0, 1, 144.
        /// </summary>
        override public void SetIntegrationTimeToSpectrometer(Int32 intTime)
        {
            if (intTime < 2)			//2ms low power consumption
            {
                IntegrationTime = intTime;
                intTime = 2;
                Int32 IntTime = intTime * 4;
                Int32 dataLength = 5;
                Byte[] Buffer = new Byte[dataLength];
                Buffer[0] = 2;	//WIRE_OUT_INTTIME_SET
                Buffer[1] = Convert.ToByte(IntTime / 256 / 256 / 256 % 256);
                Buffer[2] = Convert.ToByte(IntTime / 256 / 256 % 256);
                Buffer[3] = Convert.ToByte(IntTime / 256 % 256);
                Buffer[4] = Convert.ToByte(IntTime % 256);
                instruction.OutEndPoint.XferData(ref Buffer, ref dataLength);
            }
            else
            {
                IntegrationTime = intTime;
                Int32 IntTime = intTime * 4;
                Int32 dataLength = 5;
                Byte[] Buffer = new Byte[dataLength];
                Buffer[0] = 2;	//WIRE_OUT_INTTIME_SET
                Buffer[1] = Convert.ToByte(IntTime / 256 / 256 / 256 % 256);
                Buffer[2] = Convert.ToByte(IntTime / 256 / 256 % 256);
                Buffer[3] = Convert.ToByte(IntTime / 256 % 256);
                Buffer[4] = Convert.ToByte(IntTime % 256);
                instruction.OutEndPoint.XferData(ref Buffer, ref dataLength);
            }
        }

    }
}
