/*
 * Drives a USB CCD spectrometer that uses the older command set, with a 3648-pixel model built on
 * top of it. The model's constructor sets the pixel count, allocates the Wavelength and Counts
 * arrays, opens the device through instruction, and sends the starting integration time.
 * SendWavelengths reads calibration coefficients from the device and turns them into per-pixel
 * wavelengths. SendSpectrum starts an exposure, waits, reads Counts once and passes the array to
 * every processor in ProcessorList. The information getters return fixed strings or constants, and
 * the write methods have empty bodies.
 */
using System;
using System.Collections.Generic;

namespace SolbeRa
{
    class CCD_OLDSpectrometer : USBSpectrometer
    {
        public CCD_OLDSpectrometer()
        {
            // OLD_ReadWavelengthCalibrationCoefficients fills these five slots, but CalWavelength
            // reads only the first four.
            WavelengthCorrection = new double[5];
        }

        public void OpenSpectrometer(int index)
        {
            // Placeholder wavelengths equal to the pixel index (0, 1, 2, ...) until
            // SendWavelengths replaces them with calibrated values.
            for (int i = 0; i < NumberOfPixels; i++) Wavelength[i] = i;
            instruction.SpectrometerLock = ""; // OLD supports multithread opration
        }

        public override String ReadSerialNumberFromSpectrometer()
        {
            SerialNumber = instruction.OLD_ReadSeiresNumber();
            return SerialNumber;
        }

        public override Double ReadTemperature() // not used
        {
            return 255.0;
        }

        public override Boolean getSpecReadyFlag() // not used
        {
            return true;
        }

        public override void SendSpectrum(Boolean withoutBK)
        {
            instruction.checkData = false;       // This must be placed.
            // The device is given 90% of IntegrationTime, mapped to its one-byte code: an
            // IntegrationTime of 100 gives 90, which maps to 2 + 90/5 = 20.
            instruction.OLD_WriteCommand(GetActuralIntegrationTime((int)(IntegrationTime * 0.9)));
            // Thread.Sleep takes milliseconds, and the wait uses the same shortened time, so an
            // IntegrationTime of 100 sleeps 90 ms before the read.
            System.Threading.Thread.Sleep((int)(IntegrationTime * 0.9));
            // only read data ONCE for OLD spectrometers
            instruction.OLD_ReadData(WavelengthCorrection, NumberOfPixels, Counts); // Can not make a copy of this function.
            SendDataToProcessor(withoutBK);
        }

        public void SendDataToProcessor(Boolean withoutBK)
        {
            // Every registered processor receives the same Counts array object, and the next
            // SendSpectrum refills that array in place.
            foreach (Processor p in ProcessorList)
            {
                p.SetCounts(Counts, withoutBK);
            }
        }

        public override int GetActuralIntegrationTime(Double intTime)
        {
           int Realtime;
           // Maps a time onto codes 1 to 255: at most 1 gives 1; below 5 gives 2; below 1260 gives
           // 2 plus the whole fifths (37 gives 9, 1259 gives 253); anything larger gives 255, so
           // 254 is never produced.
           if (intTime <= 1)
               Realtime = 1;
           else if (intTime < 5)
               Realtime = 2;
           else if (intTime <  5*252)
               Realtime = 2 + (int)(intTime / 5);
           else
               Realtime = 255;
            return Realtime;
        }

        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
           // Rereads the device on every call and returns the same array object that
           // SendWavelengths fills; spectrometerIndex is not used.
           instruction.OLD_ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
           return WavelengthCorrection;
        }

        public override void SendWavelengths()
        {
            instruction.OLD_ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            foreach (Processor p in ProcessorList)
            {
                p.SetWavelength(Wavelength);
            }
        }

        private void CalWavelength()
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                // A cubic in the 1-based pixel number x = i + 1, so pixel 0 gets c0 + c1 + c2 +
                // c3.
                Wavelength[i] = WavelengthCorrection[0] + WavelengthCorrection[1] * (i + 1) + WavelengthCorrection[2] * Math.Pow((i + 1), 2) + WavelengthCorrection[3] * Math.Pow((i + 1), 3);
            }
        }

        public override string getStrayLightConstantFromSpectrometer()
        {
            return "";
        }

        public override void SetTriggerMode(int Mode)
        {
        } // not used

        public override String getPCBVersionFromSpectrometer()
        {
            return "OLD";
        }

        public override String getFirmWareVersionFromSpectrometer()
        {
            return "OLD";
        }

        public override String getOpticalBenchConfigurationInfoFromSpectrometer()
        {
            return "OLD";
        }

        public override String getDetectorSerialNumber()
        {
            return "OLD";
        }

        public override Double getPolynomialNonlinearityCalibration()
        {
            return 0;
        }

        public override String getNIRPointReport()
        {
            return "";
        }
        #region Write
        public override void WriteSerialNumberToSpectrometer(string sn) { }
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4) { }
        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant) { }
        public override void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1, double nl2, double nl3, double nl4, double nl5, double nl6, double nl7, double nl8) { }
        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity) { }
        public override void WriteOpticalBenchConfigurationInfomation(string OpticalBench) { }
        public override void WriteDetectorSerialNumber(string DetectorSerialNumber) { }
        public override void WritePCBVersionToSpectrometer(string PCBVersion) { }
        public override void WriteNIRPointReport(string PointReport) { }
        public override void WriteFirmWareVersion(string FirmWareVersion) { }  
        #endregion Write
    }

    class OLD_FX4000 : CCD_OLDSpectrometer
    {
        // Process    ////////////////////
        private static OLD_FX4000 singleton;
        private static readonly object syncObject = new object();
        /// <summary>
        /// Order matters: NumberOfPixels is set before the arrays are sized, and the arrays exist
        /// before OpenSpectrometer writes into Wavelength.
        /// </summary>
        private OLD_FX4000(int index, CyUSB.USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;

            ClassName = "FX4000";
            NumberOfPixels = 3648;

            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];

            instruction.OpenSpectrometerInstruction(index);
            OpenSpectrometer(index);

            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);
        }

        public static OLD_FX4000 GetInstance(int index, CyUSB.USBDeviceList usbdl)
        {
            // Each call builds a new instance and reopens the device, replacing whatever the
            // static field held.
            singleton = new OLD_FX4000(index, usbdl);
            return singleton;
        }

        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            // IntegrationTime keeps the caller's value; only the mapped code is sent, so 50
            // becomes 2 + 10 = 12.
            IntegrationTime = intTime; // us
            int acturalIT = GetActuralIntegrationTime(intTime);
            instruction.OLD_SetIntegrationTimeToSpectrometer(acturalIT);
        }
    }
}
