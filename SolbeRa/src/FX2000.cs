/*
 * Sets up a 2048-pixel model that also has a GPIO controller, and sends integration times as a
 * five-byte command. The constructor opens the instruction link and then the GPIO controller on
 * the same USB list and index, and marks GPIO as supported. It sizes the arrays before
 * OpenSpectrometer fills Wavelength, then sends the starting integration time and normal trigger
 * mode. The mux, direction and value bit methods pass straight through to that controller, so they
 * rely on the constructor having opened it.
 */
using System;
using System.Collections.Generic;
using CyUSB;

namespace SolbeRa
{
    class FX2000 : CCD_SONY_ILX554B_Seires
    {
        private static FX2000 singleton;

        private FX2000(Int32 index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            ClassName = "FX2000";
            NumberOfPixels = 2048;
            Wavelength = new Double[NumberOfPixels];
            Counts = new Double[NumberOfPixels];
            instruction.OpenSpectrometerInstruction(index);
            gpio.OpenGPIOController(usbdl, index);
            IsFeatureSupportedGPIO = true;
            OpenSpectrometer(index);
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);	//default normal mode
        }

        /// <summary>
        /// Builds and opens a fresh instance on each call, replacing the static field.
        /// </summary>
        public static FX2000 GetInstance(Int32 index, USBDeviceList usbdl)
        {
            singleton = new FX2000(index, usbdl);
            return singleton;
        }

        /// <summary>
        /// Requests below 1 (negative included) are sent as 1, while IntegrationTime keeps the
        /// requested number. The value sent is intTime × 2400, written big-endian in bytes 1 to 4
        /// after command byte 2; for example, 100 gives 240000, sent as 2, 0, 3, 169, 128. Above
        /// 894784 the product no longer fits in Int32. This method takes no lock.
        /// </summary>
        override public void SetIntegrationTimeToSpectrometer(Int32 intTime)
        {
            if (intTime < 1)			//1ms low power consumption
            {
                IntegrationTime = intTime;
                intTime = 1;
                Int32 IntTime = intTime * 2400;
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
                Int32 IntTime = intTime * 2400;	//please use CCD clock frequency of 2.4MHz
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

        override public void SetMuxBit(Int32 bitPosition, Boolean valueTemp)
        {
            gpio.setMuxBit(bitPosition, valueTemp);
        }

        override public void SetMuxBits(Boolean[] values)
        {
            gpio.setMuxBits(values);
        }

        override public void setDirectionBit(Int32 bitPosition, Boolean valueTemp)
        {
            gpio.setDirectionBit(bitPosition, valueTemp);
        }

        override public void setDirectionBits(Boolean[] values)
        {
            gpio.setDirectionBits(values);
        }

        override public void setValueBit(Int32 bitPosition, Boolean valueTemp)
        {
            gpio.setValueBit(bitPosition, valueTemp);
        }

        override public void setValueBits(Boolean[] values)
        {
            gpio.setValueBits(values);
        }

        override public Boolean[] getValueBits()
        {
            return gpio.getValueBits();
        }

        override public Boolean getValueBit(Int32 bitPosition)
        {
            return gpio.getValueBit(bitPosition);
        }
    }
}
