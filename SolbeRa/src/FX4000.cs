/*
 * Sets up a 3648-pixel model and sends it integration times through the instruction's output
 * endpoint. The constructor hands over the USB list, opens the device and sizes Wavelength and
 * Counts before OpenSpectrometer writes into Wavelength. Only then does it send the starting
 * integration time and normal trigger mode, which need the open endpoint.
 */
using System;
using System.Collections.Generic;
using CyUSB;

namespace SolbeRa
{
    class FX4000 : CCD_TOSHIBA_TCD1304_Seires
    {
        private static FX4000 singleton;

        private FX4000(Int32 index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            ClassName = "FX4000";
            NumberOfPixels = 3648;
            Wavelength = new Double[NumberOfPixels];
            Counts = new Double[NumberOfPixels];
            instruction.OpenSpectrometerInstruction(index);
            OpenSpectrometer(index);
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);	//default normal mode
        }

        /// <summary>
        /// Always constructs and opens a new device object; the static field keeps only the latest.
        /// </summary>
        public static FX4000 GetInstance(Int32 index, USBDeviceList usbdl)
        {
            singleton = new FX4000(index, usbdl);
            return singleton;
        }

        /// <summary>
        /// lock(this) serialises calls on this object, so each IntegrationTime update is paired
        /// with its own send. Requests below 4 reach the device as 4, but IntegrationTime stores
        /// the requested value. For example, 50 gives 200000, sent as 2, 0, 3, 13, 64; intTime must
        /// stay at or below 536870 to fit in Int32.
        /// </summary>
        override public void SetIntegrationTimeToSpectrometer(Int32 intTime)
        {
            lock (this)
            {
                if (intTime < 4)	//Int32 INTTIME_MIN = 4; carefully if change the valve then be in cause with new thinking in this function
                {
                    IntegrationTime = intTime;
                    intTime = 4;	//Int32 INTTIME_MIN = 4; carefully if change the valve then be in cause with new thinking in this function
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
