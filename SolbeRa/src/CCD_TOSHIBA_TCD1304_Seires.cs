/*
 * Drives a linear CCD spectrometer through the shared instruction object. OpenSpectrometer checks
 * the USB product string. SendSpectrum waits for a frame, reads it into Counts and hands it to
 * each Processor in ProcessorList. SendWavelengths reads the calibration coefficients and turns
 * them into per-pixel wavelengths. The getters and writers each forward to one instruction call,
 * and the writers address numbered information slots 0 to 19. A subclass such as PG4000 sizes
 * Wavelength and Counts to NumberOfPixels before calling OpenSpectrometer, because
 * OpenSpectrometer writes into Wavelength.
 */
using System;
using CyUSB;
using System.Runtime.InteropServices;


namespace SolbeRa
{
    class CCD_TOSHIBA_TCD1304_Seires:USBSpectrometer
    {



        //delay
        [DllImport("kernel32.dll")]
        extern static short QueryPerformanceCounter(ref long x);
        [DllImport("kernel32.dll")]
        extern static short QueryPerformanceFrequency(ref long x);
        /// <summary>
        /// Waits delay_Time milliseconds by spinning on the high-resolution performance counter
        /// rather than sleeping, so the thread keeps the CPU for the whole wait.
        /// </summary>
        private void delay(long delay_Time)
        {
            long low_value = 0;
            long initial_value = 0;
            long per = 0;
            long diff = 0;
            QueryPerformanceFrequency(ref per);
            // Converts milliseconds to counter ticks. At a frequency of 10,000,000 ticks per
            // second, delay_Time 5 gives 50,000 ticks.
            long def = delay_Time * per / 1000;
            QueryPerformanceCounter(ref initial_value);
            // Ends once the ticks elapsed since initial_value reach the target. If delay_Time is 0
            // or negative, the target is at most 0, so it ends at once because diff starts at 0.
            while (diff < def)
            {
                QueryPerformanceCounter(ref low_value);
                diff = low_value - initial_value;
            }
        }

        public CCD_TOSHIBA_TCD1304_Seires() {
            // Five coefficient slots are allocated, but CalWavelength reads only the first four.
            WavelengthCorrection = new double[5];
        }

        /**
		 * open Spectrometer
		 * @param index --> USBDeviceLIst Index
		 */
        public void OpenSpectrometer(int index)
        {
            // Fills Wavelength with the pixel indices 0, 1, 2 and so on, so it holds values before
            // any calibration is read. Wavelength must already hold at least NumberOfPixels
            // elements.
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = i;
            }

            string productString = instruction.UsbDevList[index].Product;
            // The length check guards Substring(0, 7). FX4K.V2 matches in any letter case, but
            // PG4K.V2 matches only exactly; either match returns with no further steps.
            if ((productString.Length >= 7) && ((productString.Substring(0, 7).ToUpper() == "FX4K.V2" )|| (productString.Substring(0, 7)  == "PG4K.V2")))
            {
                return;
            }
            else if (productString == "FX4K" || productString == "PG4K")
            {
                // Only the plain names FX4K and PG4K request verification information. Any other
                // product name returns without it.
                instruction.getVerifyInformation();
            }
            else
            {
                return;
            }
           
        }	
			
		/**
		 * read serial number from spectrometer
		 * @return Serial Number
		 */
		public override string ReadSerialNumberFromSpectrometer() {
			// Keeps the value read in SerialNumber as well as returning it.
			SerialNumber=instruction.ReadSeiresNumber();
			return SerialNumber;
		}
        public override bool getSpecReadyFlag() {
            // Locks on the instance. SendSpectrum and PG4000's integration-time setter take the
            // same lock, so the ready flag is never queried during a read or an update.
            lock (this)
            {
                return instruction.specReadyFlag();
            }
		}
        public override void SendSpectrum(bool withoutBK) {
            lock (this)
            {
                // Polls the device until checkData becomes true, so the call blocks until a frame
                // is reported ready.
                while (!instruction.checkData)
                {
                    instruction.ReadyReadDataFromSpectrometer();
                }
                // Reads NumberOfPixels values into the shared Counts array, which every processor
                // then receives.
                instruction.ReadData(NumberOfPixels, Counts);
                SendDataToProcessor(withoutBK);
                // Clearing checkData after the processors run makes the next call wait for a fresh
                // frame instead of reusing this one.
                instruction.checkData = false;
            }
		}

        /// <summary>
        /// Each processor receives the same Counts array object, along with the unchanged withoutBK
        /// flag.
        /// </summary>
        public void SendDataToProcessor(bool withoutBK)
        {
            foreach (Processor p in ProcessorList)
            {
                p.SetCounts(Counts, withoutBK);
            }
        }
	  /**
	  * read wavelength from spectrometer
	  */
		public  override double [] getWavelengthCorrection(int spectrometerIndex){
            // Passes WavelengthCorrection to the instruction reader and returns that same array
            // object rather than a copy.
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
			return WavelengthCorrection;
		}

        public override void SendWavelengths()
        {
            // Coefficients are read again before CalWavelength, so the wavelengths sent to
            // processors follow the device's stored calibration.
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
           CalWavelength();

           foreach (Processor p in ProcessorList)
           {
               p.SetWavelength(Wavelength);
           }
        }

        private void CalWavelength()
        {
            for (int m = 0; m < NumberOfPixels; m++)
            {
                // Evaluates a cubic in the 1-based pixel number m + 1. With coefficients 200, 0.5,
                // 0 and 0, index 0 gives 200.5 and index 9 gives 205.
                Wavelength[m] = WavelengthCorrection[0]
                            + WavelengthCorrection[1] * (m + 1) + WavelengthCorrection[2]
                            * (Math.Pow((m + 1), 2)) + WavelengthCorrection[3]
                            * (Math.Pow((m + 1), 3));
            }
        }

        /**
	  * read stray light coefficients from spectrometer
	  */
        public override string getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant=instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }

        public override void SetTriggerMode(int Mode)
        {
            // Modes 0 to 3 select normal, level, synchronous and posedge. Any other value sends
            // nothing to the device.
            switch (Mode)
            {
                case 0:
                    {
                        TriggerMode _N = TriggerMode.normal;
                        instruction.SetTriggerOfMode(_N);
                        break;
                    }
                case 1:
                    {
                        TriggerMode _L = TriggerMode.level;
                        instruction.SetTriggerOfMode(_L);
                        break;
                    }
                case 2:
                    {
                        TriggerMode _S = TriggerMode.synchronous;
                        instruction.SetTriggerOfMode(_S);
                        break;
                    }
                case 3:
                    {
                        TriggerMode _P = TriggerMode.posedge;
                        instruction.SetTriggerOfMode(_P);
                        break;
                    }
            }
        }
        /**
       * read PCB version from spectrometer
       * @return the version of PCB
       */
        public override string getPCBVersionFromSpectrometer()
        {
            return instruction.getPCBVersion();
        }

        /**
        * read firmware version from spectrometer
        * @return the version of firmware
        */
        public override string getFirmWareVersionFromSpectrometer()
        {
            return instruction.getFirmWareVersion();
        }

        /**
        * read optical bench configuration info from spectrometer
        * @return the configuration info of optical bench
        */
        public override string getOpticalBenchConfigurationInfoFromSpectrometer()
        {
            return instruction.getOpticalBenchConfigurationInfoFromSpectrometer();
        }
        public override string getDetectorSerialNumber()
        {
            return instruction.getDetectorSerialNumberFromSpectrometer();
        }
        public override double getPolynomialNonlinearityCalibration()
        {
            return instruction.getPolynomialNonlinearityCalibration();
        }
        public override string getNIRPointReport()
        {
            return instruction.getNIRPointReport();
        }
        /**
        * write Serial Number to the spectrometer
        * @param sn the serial number will be wrote to the memory
        */
        public override void  WriteSerialNumberToSpectrometer(string sn)
        {
           // The writers use numbered information slots: 0 for the serial number, 1 to 4 for
           // wavelength coefficients, 5 for stray light, 6 to 13 for nonlinearity coefficients,
           // and 14 to 19 for the remaining strings.
           instruction.writeInformationString(0, sn);
        }
        /**
        * write wavelength calibration coefficients to the spectrometer
        * @param w1
        * @param w2
        * @param w3
        * @param w4
        */
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
             // The four coefficients go to slots 1 to 4 in order. They are not applied to
             // Wavelength until SendWavelengths reads them back.
             instruction.writeInformationDouble(1,w1);
             instruction.writeInformationDouble(2, w2);
             instruction.writeInformationDouble(3, w3);
             instruction.writeInformationDouble(4, w4);
        }

        /**
        * write stray light constant to the spectrometer
        * @param staryLightConstant
        */
        public override void WriteStrayLightConstantToSpectrometer(String staryLightConstant)
        {
            instruction.writeInformationString(5,staryLightConstant);
        }

        /**
        * write nonlinearity correction coefficients to the spectrometer
        * @param nl1
        * @param nl2
        * @param nl3
        * @param nl4
        * @param nl5
        * @param nl6
        * @param nl7
        * @param nl8
        */
        public override void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1, double nl2, double nl3, double nl4, double nl5, double nl6, double nl7, double nl8)
        {
            // The eight coefficients fill the consecutive slots 6 to 13, in parameter order.
            instruction.writeInformationDouble(6,nl1);
            instruction.writeInformationDouble(7, nl2);
            instruction.writeInformationDouble(8, nl3);
            instruction.writeInformationDouble(9, nl4);
            instruction.writeInformationDouble(10, nl5);
            instruction.writeInformationDouble(11, nl6);
            instruction.writeInformationDouble(12, nl7);
            instruction.writeInformationDouble(13, nl8);
        }
        /**
        * write polynomial nonlinearity calibration to the spectrometer
        * @param Nonlinearity
        */
        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity)
        {
            instruction.writeInformationString(14, Nonlinearity);
        }
        /**
        * write optical bench configuration info to the spectrometer
        * @param OpticalBench
        */
        public override void WriteOpticalBenchConfigurationInfomation(String OpticalBench)
        {
            instruction.writeInformationString(15, OpticalBench);
        }
        /**
       * write detector serial number to the spectrometer
       * @param DetectorSerialNumber
       */
        public override void  WriteDetectorSerialNumber(String DetectorSerialNumber)
        {
            instruction.writeInformationString(16, DetectorSerialNumber);
        }
        /**
        * write PCB Version to the spectrometer
        * @param PCBVersion
        */
        public override void WritePCBVersionToSpectrometer(string PCBVersion)
        {
            instruction.writeInformationString(17, PCBVersion);
        }

        /**
       * write NIR Point Report to the spectrometer
       * @param PointReport
       */
        public override void WriteNIRPointReport(string PointReport)
        {
            instruction.writeInformationString(18, PointReport);
        }

        /**
       * write Firmware Version to the spectrometer
       * @param FirmWareVersion
       */
        public override void WriteFirmWareVersion(string FirmWareVersion)
        {
            // Slot 19 is the highest slot these writers use.
            instruction.writeInformationString(19, FirmWareVersion);
        }
    }
}
