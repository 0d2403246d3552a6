/*
 * Drives a 1024-pixel spectrometer over USB and routes cooling, fan and temperature calls to the
 * inherited tecController. Construction opens the device through the inherited instruction object,
 * the base spectrometer and the TEC controller, in that order, and then pushes the current
 * integration time. Integration-time changes and temperature reads coordinate through two
 * inherited flags: SetIntegrationTimeToSpectrometer spins until SendSpectrumFlag and
 * ReadTemperatureFlag are both clear. getTECTemperature raises ReadTemperatureFlag only while no
 * spectrum is being sent and otherwise returns the last cached Temperature.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CyUSB;

namespace SolbeRa
{
    class NOVA : CCD_Hamamatsu_S7031_Seires
    {
        //singleton
        private static NOVA singleton; // singleton object is created when the class is initialized
        private static readonly object syncObject = new object(); // make a dummy object object to do the sync on

        private NOVA(int index, USBDeviceList usbdl)
        {
            instruction.checkData = false;

            ProcessorList = new System.Collections.Generic.List<Processor>();
            instruction.UsbDevList = usbdl;
            ClassName = "NOVA";
            NumberOfPixels = 1024;
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];
            IsTECControl = true;
            instruction.OpenNOVASpectrometerInstruction(index);
            OpenSpectrometer(index);
            tecController.OpenTECController(usbdl, index);

            // Waits half a second after opening before sending the first NOVA command, and the
            // integration time is pushed only after that command.
            Thread.Sleep(500);
            instruction.WriteNOVACommand();

            SetIntegrationTimeToSpectrometer(IntegrationTime);
        }

        /// <summary>
        /// Each call builds a new instance and overwrites the stored one, so the device is reopened
        /// every time rather than reused.
        /// </summary>
        public static NOVA GetInstance(int index, USBDeviceList usbdl)
        {
            singleton = new NOVA(index, usbdl);
            return singleton;
        }

        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            while ((SendSpectrumFlag || ReadTemperatureFlag)) ;
            // Times below 8 are raised to 8, and the raised value is what IntegrationTime keeps.
            if (intTime < 8) intTime = 8;
            IntegrationTime = intTime;
            int tempTime = intTime;
            int lgth = 5;
            byte[] scopeInfoCommand = new byte[lgth];
            scopeInfoCommand[0] = 0x02;
            // Packs the time little-endian after opcode 0x02; for example, 300 gives 0x02, 44, 1,
            // 0, 0.
            scopeInfoCommand[1] = Convert.ToByte(tempTime % 256);
            scopeInfoCommand[2] = Convert.ToByte((tempTime / 256) % 256);
            scopeInfoCommand[3] = Convert.ToByte((tempTime / 256 / 256) % 256);
            scopeInfoCommand[4] = Convert.ToByte((tempTime / 256 / 256 / 256) % 256);
            instruction.OutEndPoint.XferData(ref scopeInfoCommand, ref lgth);
            Thread.Sleep(100);
            instruction.CheckNOVAData();
            instruction.ReadNOVAData(NumberOfPixels, Counts);
            instruction.WriteNOVACommand();
        }

        public override void SetTECTemperature(double intTemp)
        {
            tecController.SetTECTemperature(intTemp, 2);
        }

        public override double getTECTemperature()
        {
            if (!SendSpectrumFlag)
            {
                ReadTemperatureFlag = true;
                Temperature = tecController.getTECTemperature(2);
                ReadTemperatureFlag = false;
                return Temperature;
            }
            else
                return Temperature;
        }

        public override void SetFanOn()
        {
            tecController.SetFanOn();
        }

        public override void SetFanOff()
        {
            tecController.SetFanOff();
        }

        public override void SetTECOn()
        {
            tecController.SetTECOn();
        }

        public override void SetTECOff()
        {
            tecController.SetTECOff();
        }
    }
}
