/*
 * Sets up a 3648-pixel model and sends it integration times as a five-byte command. The
 * constructor's order is required: the USB list goes to instruction before the device is opened,
 * Wavelength and Counts are sized before OpenSpectrometer writes into them, and the integration
 * time and normal trigger mode go out only after the device is open.
 */
using System;
using System.Collections.Generic;
using CyUSB;

namespace SolbeRa
{
    class E820 : CCD_TOSHIBA_TCD1304_Seires
    {
        private static E820 singleton;

        private E820(Int32 index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            ClassName = "E820";
            NumberOfPixels = 3648;
            Wavelength = new Double[NumberOfPixels];
            Counts = new Double[NumberOfPixels];
            instruction.OpenSpectrometerInstruction(index);
            OpenSpectrometer(index);
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);	//default normal mode
        }

        /// <summary>
        /// Each call builds and opens a new instance and overwrites the static field; it never
        /// returns an earlier one.
        /// </summary>
        public static E820 GetInstance(Int32 index, USBDeviceList usbdl)
        {
            singleton = new E820(index, usbdl);
            return singleton;
        }

        /// <summary>
        /// Requests below 4 (negative included) are sent as 4, while IntegrationTime keeps the
        /// requested value. The device gets intTime × 4000 as four big-endian bytes after command
        /// byte 2; for example, 10 gives 40000, sent as 2, 0, 0, 156, 64. intTime must stay at or
        /// below 536870 for the product to fit in Int32. The lock serialises calls on this object.
        /// </summary>
        public override void SetIntegrationTimeToSpectrometer(Int32 intTime)
        {
            lock (this)
            {
                if (intTime < 4)	//INTTIME_MIN
                {
                    IntegrationTime = intTime;
                    intTime = 4;	//INTTIME_MIN
                    Int32 IntTime = intTime * 4000;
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
                    Int32 IntTime = intTime * 4000;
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
}
