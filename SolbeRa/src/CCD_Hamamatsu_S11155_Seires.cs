/*
 * Drives a spectrometer through the shared instruction object: it reads calibration and identity
 * data, collects a frame of counts, turns calibration coefficients into per-pixel wavelengths and
 * pushes both to every registered Processor. Subclasses must size Wavelength and Counts to
 * NumberOfPixels before OpenSpectrometer runs, because it writes into Wavelength. SendWavelengths
 * reads the coefficients, fills Wavelength with the polynomial and then hands the array to each
 * processor. SendSpectrum blocks until the device flags data, reads it into Counts and forwards
 * it. The write methods store each calibration or identity value in its own numbered information
 * slot, 0 to 19.
 */
using System;

namespace SolbeRa
{
    class CCD_Hamamatsu_S11155_Seires : USBSpectrometer
    {
        public CCD_Hamamatsu_S11155_Seires()
        {
            // Filled by ReadWavelengthCalibrationCoefficients; CalWavelength uses only elements 0
            // to 3.
            WavelengthCorrection = new Double[5];
        }

        /// <summary>
        /// Precondition: Wavelength already holds NumberOfPixels elements. Each entry gets its own
        /// index (0, 1, 2...) as a placeholder until SendWavelengths replaces it with calibrated
        /// values.
        /// </summary>
        public void OpenSpectrometer(Int32 index)
        {
            for (Int32 i = 0; i < NumberOfPixels; i++)			//dummy, not use, to initial the wavelength array; no others meanings
                Wavelength[i] = (Double)i;

            instruction.getVerifyInformation();
        }

        override public String ReadSerialNumberFromSpectrometer()
        {
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;
        }

        override public Double ReadTemperature()
        {
            return instruction.ReadTemperature();
        }

        override public Boolean getSpecReadyFlag()
        {
            return instruction.specReadyFlag();
        }

        /// <summary>
        /// Polls ReadyReadDataFromSpectrometer until checkData turns true; the loop has no other
        /// exit, so the caller blocks until the device reports a frame.
        /// </summary>
        override public void SendSpectrum(Boolean withoutBK)
        {
            while (!instruction.checkData)
                instruction.ReadyReadDataFromSpectrometer();
            // Clearing the flag before reading makes the next call go through the polling loop
            // again rather than reading at once.
            instruction.checkData = false;
            instruction.ReadData(NumberOfPixels, Counts);
            SendDataToProcessor(withoutBK);
        }

        //-------------------------------------------------
        private void SendDataToProcessor(Boolean withoutBK)
        {
            // Every processor receives the same Counts array; Spectrum copies the values out, so
            // the next frame overwriting Counts leaves its stored data alone.
            foreach (Processor p in ProcessorList)
            {
                p.SetCounts(Counts, withoutBK);
            }
        }	//checked

        override public Double[] getWavelengthCorrection(Int32 spectrometerIndex)
        {
            // Returns the same array instance that CalWavelength reads and that later calls fill
            // again, so callers share it.
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }

        override public String getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }

        /// <summary>
        /// Order matters: the coefficients are refreshed from the device before CalWavelength uses
        /// them, and processors get the array only after every pixel is computed.
        /// </summary>
        override public void SendWavelengths()
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            foreach (Processor p in ProcessorList)
            {
                p.SetWavelength(Wavelength);
            }
        }

        /// <summary>
        /// Evaluates a cubic in the 1-based pixel number x = i + 1: c0 + c1·x + c2·x² + c3·x³. With
        /// c0 = 200, c1 = 0.5 and c2 = c3 = 0, pixel i = 9 gives x = 10 and 205.
        /// </summary>
        private void CalWavelength()
        {
            for (Int32 i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = WavelengthCorrection[0]
                    + WavelengthCorrection[1] * (i + 1)
                    + WavelengthCorrection[2] * Math.Pow(i + 1, 2)
                    + WavelengthCorrection[3] * Math.Pow(i + 1, 3);
            }
        }

        /// <summary>
        /// Maps 0 to 4 onto normal, level, synchronous, posedge and negedge; any other value
        /// reaches default and sends nothing to the device.
        /// </summary>
        override public void SetTriggerMode(System.Int32 Mode)
        {
            switch (Mode)
            {
                case 0:
                    TriggerMode normalTriggerMode = TriggerMode.normal;
                    instruction.SetTriggerOfMode(normalTriggerMode);
                    break;
                case 1:
                    TriggerMode levelTriggerMode = TriggerMode.level;
                    instruction.SetTriggerOfMode(levelTriggerMode);
                    break;
                case 2:
                    TriggerMode synchronousTriggerMode = TriggerMode.synchronous;
                    instruction.SetTriggerOfMode(synchronousTriggerMode);
                    break;
                case 3:
                    TriggerMode posedgeTriggerMode = TriggerMode.posedge;
                    instruction.SetTriggerOfMode(posedgeTriggerMode);
                    break;
                case 4:
                    TriggerMode negedgeTriggerMode = TriggerMode.negedge;
                    instruction.SetTriggerOfMode(negedgeTriggerMode);
                    break;
                default:
                    break;
            }
        }

        override public String getPCBVersionFromSpectrometer()
        {
            return instruction.getPCBVersion();
        }

        override public String getFirmWareVersionFromSpectrometer()
        {
            return instruction.getFirmWareVersion();
        }

        override public String getOpticalBenchConfigurationInfoFromSpectrometer()
        {
            return instruction.getOpticalBenchConfigurationInfoFromSpectrometer();
        }

        override public String getDetectorSerialNumber()
        {
            return instruction.getDetectorSerialNumberFromSpectrometer();
        }

        override public Double getPolynomialNonlinearityCalibration()
        {
            return instruction.getPolynomialNonlinearityCalibration();
        }

        override public String getNIRPointReport()
        {
            return instruction.getNIRPointReport();
        }

        /// <summary>
        /// Slot table for all write methods: 0 serial number, 1 to 4 wavelength coefficients, 5
        /// stray-light constant, 6 to 13 nonlinearity coefficients, 14 polynomial nonlinearity, 15
        /// optical bench, 16 detector serial, 17 PCB version, 18 NIR point report, 19 firmware
        /// version.
        /// </summary>
        override public void WriteSerialNumberToSpectrometer(String sn)
        {
            instruction.writeInformationString(0, sn);
        }

        /// <summary>
        /// w1 to w4 go to slots 1 to 4 in order, as four separate writes.
        /// </summary>
        override public void WriteWavelengthCalibrationCoefficientsToSpectrometer(Double w1, Double w2,
            Double w3, Double w4)
        {
            instruction.writeInformationDouble(1, w1);
            instruction.writeInformationDouble(2, w2);
            instruction.writeInformationDouble(3, w3);
            instruction.writeInformationDouble(4, w4);
        }

        override public void WriteStrayLightConstantToSpectrometer(String staryLightConstant)
        {
            instruction.writeInformationString(5, staryLightConstant);
        }

        override public void WriteNonLinearityCorrectionCoefficientsToSpectrometer(
            Double nl1, Double nl2, Double nl3, Double nl4, Double nl5, Double nl6, Double nl7, Double nl8)
        {
            instruction.writeInformationDouble(6, nl1);
            instruction.writeInformationDouble(7, nl2);
            instruction.writeInformationDouble(8, nl3);
            instruction.writeInformationDouble(9, nl4);
            instruction.writeInformationDouble(10, nl5);
            instruction.writeInformationDouble(11, nl6);
            instruction.writeInformationDouble(12, nl7);
            instruction.writeInformationDouble(13, nl8);
        }

        override public void WritePolynomialNonlinearityCalibration(String Nonlinearity)
        {
            instruction.writeInformationString(14, Nonlinearity);
        }

        override public void WriteOpticalBenchConfigurationInfomation(String OpticalBench)
        {
            instruction.writeInformationString(15, OpticalBench);
        }

        override public void WriteDetectorSerialNumber(String DetectorSerialNumber)
        {
            instruction.writeInformationString(16, DetectorSerialNumber);
        }

        override public void WritePCBVersionToSpectrometer(String PCBVersion)
        {
            instruction.writeInformationString(17, PCBVersion);
        }

        override public void WriteNIRPointReport(String PointReport)
        {
            instruction.writeInformationString(18, PointReport);
        }

        override public void WriteFirmWareVersion(String FirmWareVersion)
        {
            instruction.writeInformationString(19, FirmWareVersion);
        }
    }
}
