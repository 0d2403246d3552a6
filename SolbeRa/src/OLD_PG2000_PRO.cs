/*
 * Drives an older 2048-pixel model with a request-and-wait read instead of flag polling:
 * SendSpectrum issues a command, sleeps for most of the integration time, then reads the frame and
 * hands it to the processors. Integration times are turned into an integer code before being sent.
 */
using System;
using System.Collections.Generic;
using CyUSB;
using System.Threading;

namespace SolbeRa
{
    class OLD_PG2000_PRO : CCD_OLDSpectrometer
    {
        private static OLD_PG2000_PRO singleton;

        private OLD_PG2000_PRO(Int32 index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            ClassName = "PG2000-Pro";
            NumberOfPixels = 2048;
            Wavelength = new Double[NumberOfPixels];
            Counts = new Double[NumberOfPixels];
            instruction.OpenSpectrometerInstruction(index);
            OpenSpectrometer(index);
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);	//default normal mode
        }

        public static OLD_PG2000_PRO GetInstance(Int32 index, USBDeviceList usbdl)
        {
            singleton = new OLD_PG2000_PRO(index, usbdl);
            return singleton;
        }

        override public void SendSpectrum(Boolean withoutBK)
        {
            instruction.checkData = false;
            instruction.OLD_PG2000_PRO_WriteCommand();
            // Sleeps for 95% of IntegrationTime, truncated; for example, 200 gives 190.
            Thread.Sleep((Int32)(IntegrationTime * 0.95));
            instruction.OLD_PG2000_PRO_ReadData(WavelengthCorrection, NumberOfPixels, Counts);
            SendDataToProcessor(withoutBK);
        }

        /// <summary>
        /// Scales by 0.95 and truncates, then maps the result piecewise to a code. 10 becomes 9 and
        /// gives 1; 100 becomes 95 and gives (95 − 20) / 5 + 10 = 25; 500 becomes 475 and gives 63.
        /// Scaled values above 141909 give 255.
        /// </summary>
        public Int32 OLD_PG2000_PRO_GetActuralIntegrationTime(Double intTime)
        {
            intTime = (Int32)(intTime * 0.95);
            Int32 actualIntTime;
            if (intTime <= 11.0) actualIntTime = 1;
            else if (intTime <= 20.0) actualIntTime = (Int32)(intTime - 10.0);
            else if (intTime <= 100.0) actualIntTime = (Int32)(((intTime - 20.0) / 5.0) + 10.0);
            else if (intTime <= 1000.0) actualIntTime = (Int32)(((intTime - 100.0) / 10.0) + 26.0);
            else if (intTime <= 141909.0) actualIntTime = (Int32)(((intTime - 1000.0) / 1000.0) + 116.0);
            else actualIntTime = 255;
            return actualIntTime;
        }

        override public void SetIntegrationTimeToSpectrometer(Int32 intTime)
        {
            IntegrationTime = intTime;
            Int32 actualIntTime = OLD_PG2000_PRO_GetActuralIntegrationTime(intTime);
            instruction.OLD_SetIntegrationTimeToSpectrometer(actualIntTime);
        }

    }
}
