/*
 * Drives a 1024-pixel USB spectrometer with a TEC controller whose raw frame carries 1044 values.
 * The constructor opens the device and controller, loads the nonlinearity coefficients and
 * bad-pixel list, and sends the integration time and trigger mode. SendSpectrum reads a raw frame
 * and drops it if it is all zero. It then copies the values from raw index 10 onward into the
 * existing Counts array, patches bad pixels and passes Counts to every Processor. SendSpectrum1044
 * passes the raw frame unchanged. Spectrum reads and TEC temperature reads are kept apart by two
 * flags set under flagLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CyUSB;

namespace SolbeRa
{
    class NOVAV3_3 : USBSpectrometer
    {
        #region Properties

        /// <summary>
        /// Overwritten by every GetInstance call with the newly built device.
        /// </summary>
        private static NOVAV3_3 m_Singleton;
        /// <summary>
        /// Cached TEC temperature, returned without touching hardware while a spectrum read is
        /// running; 0.0 before the first read.
        /// </summary>
        private double temperature;
        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }
        /// <summary>
        /// Set by SendSpectrumSingle while it owns the device and cleared in its finally block.
        /// </summary>
        private bool sendSpectrumFlag;
        public bool SendSpectrumFlag
        {
            get { return sendSpectrumFlag; }
            set { sendSpectrumFlag = value; }
        }
        /// <summary>
        /// Set by getTECTemperature while it reads the controller; SendSpectrumSingle waits for it
        /// to clear.
        /// </summary>
        private bool readTemperatrueFlag;
        /// <summary>
        /// Makes the check of one flag and the setting of the other a single step.
        /// </summary>
        private readonly object flagLock = new object();
        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set { readTemperatrueFlag = value; }
        }
        /// <summary>
        /// Bad pixel indices, counted on the 1024-entry Counts rather than the raw frame.
        /// </summary>
        private List<int> BadPointIndex = new List<int>();
        #endregion

        #region [NOVAV3 parameters}
        /// <summary>
        /// Eight coefficients that default to 1 followed by seven zeros; the constructor replaces
        /// the array with the one ReadNonLinearityCorrectionCoefficientFromSpectrometer returns.
        /// </summary>
        public double[] NonliniearCorrection = { 1, 0, 0, 0, 0, 0, 0, 0 };
        #endregion
        /// <summary>
        /// The instruction object gets its device list before the device is opened. The
        /// nonlinearity coefficients are read right after opening, and the bad pixels, integration
        /// time and trigger mode follow the 500 ms pause.
        /// </summary>
        private NOVAV3_3(int index, USBDeviceList usbdl)
        {
            ProcessorList = new List<Processor>();
            WavelengthCorrection = new double[4];
            instruction.checkData = false;
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            this.ClassName = "NOVA2S";
            this.NumberOfPixels = 1024;
            this.Wavelength = new double[this.NumberOfPixels];
            this.Counts = new double[this.NumberOfPixels];
            this.IsTECControl = true;

            instruction.OpenSpectrometerInstruction(index);
            this.OpenSpectrometer(index);
            // Replaces the default array reference with the one returned from the device.
            this.NonliniearCorrection = instruction.ReadNonLinearityCorrectionCoefficientFromSpectrometer();
            tecController.OpenTECController(usbdl, index);

            System.Threading.Thread.Sleep(500);
            instruction.ReadNovaV3_2BadPoints(ref BadPointIndex);
            this.SetIntegrationTimeToSpectrometer(IntegrationTime);
            this.SetTriggerMode(0);
            instruction.SpectrometerLock = "solbera";
        }

        /// <summary>
        /// Each call opens a new device object and stores it in m_Singleton.
        /// </summary>
        public static NOVAV3_3 GetInstance(int index, USBDeviceList usbdl)
        {
            m_Singleton = new NOVAV3_3(index, usbdl);
            return m_Singleton;
        }

        /// <summary>
        /// Fills Wavelength with its own indices, 0 to 1023, until SendWavelengths writes
        /// calibrated values.
        /// </summary>
        public void OpenSpectrometer(int index)
        {
            int i;
            for (i = 0; i < this.NumberOfPixels; i++)
            {
                this.Wavelength[i] = i;
            }
        }
        /// <summary>
        /// Command byte 2, then intTime × 250 in four bytes, high byte first. For intTime 4, itTime
        /// is 1000 = 3 × 256 + 232, giving 2, 0, 0, 3, 232. IntegrationTime changes only when
        /// XferData returns true. The empty catch swallows exceptions, including Convert.ToByte
        /// rejecting a negative product.
        /// </summary>
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            int itTime = intTime * 250;
            try
            {
                int count = 5;
                byte[] dataSend = new byte[count];
                dataSend[0] = System.Convert.ToByte(2);
                dataSend[1] = System.Convert.ToByte(itTime / (256 * 256 * 256) % 256);
                dataSend[2] = System.Convert.ToByte(itTime / (256 * 256) % 256);
                dataSend[3] = System.Convert.ToByte(itTime / (256) % 256);
                dataSend[4] = System.Convert.ToByte(itTime % 256);
                bool ret = ((CyUSBEndPoint)instruction.OutEndPoint).XferData(ref dataSend, ref count);
                if (ret)
                {
                    IntegrationTime = intTime;
                }
                System.Threading.Thread.Sleep(10);
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Stores the returned value in SerialNumber before returning it.
        /// </summary>
        public override string ReadSerialNumberFromSpectrometer()
        {
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;
        }

        public override double ReadTemperature()
        {
            return instruction.ReadTemperature();
        }

        public override bool getSpecReadyFlag()
        {
            return instruction.specReadyFlag();
        }
        public override void SendSpectrum(bool withoutBK)
        {
            // The raw length 1044 is fixed here and is not derived from NumberOfPixels.
            double[] data = SendSpectrumSingle(1044);
            // Checks raw values 0 and 512 before scanning the whole frame; only a frame that is
            // zero throughout is dropped, and Counts keeps the previous spectrum.
            if (data[0] == 0 && data[512] == 0)
            {
                int flag = 1;
                foreach (double v in data)
                {
                    if (v != 0)
                    {
                        flag = 0;
                        break;
                    }
                }
                if (flag == 1)
                {
                    return;
                }
            }
            // Writes into the existing Counts array, so processors that kept the previous
            // reference see the new values. The loop length follows Counts.Length; with the
            // constructor's 1024-entry array it copies raw values 10 to 1033.
            for(int i=0;i<this.Counts.Length;i++)
            {
                this.Counts[i] = data[i + 10];
            }
            // Each bad pixel is replaced by its neighbour at an edge, or by the mean of both
            // neighbours otherwise (by its left one alone if the right one is also bad). Patches are
            // applied in list order, so an already-patched pixel can feed into the next one. Lists
            // with more than 7 entries are ignored.
            if (this.BadPointIndex.Count > 0 && this.BadPointIndex.Count <= 7)
            {
                // Example: bad 0 takes Counts[1], bad 1023 takes Counts[1022], and bad 100 with
                // 101 not listed becomes (Counts[99] + Counts[101]) / 2.
                foreach (int index in BadPointIndex)
                {

                    if (index == 0)
                    {
                        this.Counts[index] = this.Counts[index + 1];
                    }
                    else if (index == Counts.Length - 1)
                    {
                        this.Counts[this.Counts.Length - 1] = this.Counts[this.Counts.Length - 2];
                    }
                    else
                    {
                        this.Counts[index] = this.BadPointIndex.Contains(index + 1) ? this.Counts[index - 1] : (this.Counts[index - 1] + this.Counts[index + 1]) / 2;
                    }
                }
            }
            // Processors receive the caller's withoutBK flag unchanged.
            SendDataToProcessor(withoutBK);
        }

        /// <summary>
        /// Replaces Counts with the raw 1044-value frame, with no zero check or patching;
        /// processors get the longer array without a separate length call.
        /// </summary>
        public override void SendSpectrum1044(bool withoutBK)
        {
            double[] data = SendSpectrumSingle(1044);
            this.Counts = data;
            SendDataToProcessor(withoutBK);
       }

        /// <summary>
        /// Polls every 1 ms until no temperature read holds the device, then claims it by setting
        /// SendSpectrumFlag inside the lock. It then waits for readiness and reads the requested
        /// number of values. The finally block clears the flag even if a device call throws.
        /// </summary>
        private double[] SendSpectrumSingle(int pixels) { 
            while (true)
            {
                lock (flagLock)
                {
                    if (!this.ReadTemperatureFlag)
                    {
                        SendSpectrumFlag = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1);
            }
            try
            {
                bool comm = false;
                while (true)
                {
                    comm = instruction.ReadyReadDataFromSpectrometer();
                    if (comm)
                    {
                        break;
                    }
                    // Sleeps a tenth of IntegrationTime in milliseconds between polls, for example
                    // 20 ms for 200; a zero quotient gives Sleep(0), which only yields.
                    int sleepTime = (int)(this.IntegrationTime / 10);
                    if (sleepTime > 0)
                    {
                        System.Threading.Thread.Sleep(sleepTime);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(0);
                    }
                }

                double[] data = new double[pixels];
                instruction.ReadData(pixels, data);
                return data;
            }
            finally
            {
                SendSpectrumFlag = false;
            }
        }
        /// <summary>
        /// Hands the current Counts array and withoutBK to each processor in list order.
        /// </summary>
        private void SendDataToProcessor(bool withoutBK)
        {
            foreach (Processor p in this.ProcessorList)
            {
                p.SetCounts(this.Counts, withoutBK);
            }
        }

        /// <summary>
        /// Reads the coefficients into WavelengthCorrection and returns that same array.
        /// </summary>
        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }
        /// <summary>
        /// The read must come first because CalWavelength uses WavelengthCorrection; all processors
        /// then share one Wavelength instance.
        /// </summary>
        public override void SendWavelengths()
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            foreach (Processor p in this.ProcessorList)
            {
                p.SetWavelength(this.Wavelength);
            }
        }
        /// <summary>
        /// Cubic in the 1-based pixel number p = i + 1. With coefficients 400, 0.5, 0 and 0,
        /// Wavelength[0] is 400.5 and Wavelength[1023] is 400 + 0.5 × 1024 = 912.
        /// </summary>
        private void CalWavelength()
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] =
                    WavelengthCorrection[0] +
                    WavelengthCorrection[1] * (i + 1) +      
                    WavelengthCorrection[2] * Math.Pow((i+1),2) +  
                    WavelengthCorrection[3] * Math.Pow((i+1),3);
            }
        }

        /// <summary>
        /// Keeps the device's value in StrayLightConstant and returns it.
        /// </summary>
        public override string getStrayLightConstantFromSpectrometer()
        {
            this.StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }


        /// <summary>
        /// The Write methods store one value each in the named device-memory slot and leave local
        /// fields such as SerialNumber untouched.
        /// </summary>
        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.SerialNumberIndex, sn);
      }

        /// <summary>
        /// Four writes in coefficient order; WavelengthCorrection changes only when the
        /// coefficients are read back.
        /// </summary>
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.WavelengthCalibration1Index, w1);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.WavelengthCalibration2Index, w2);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.WavelengthCalibration3Index, w3);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.WavelengthCalibration4Index, w4);
        }
        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.StrayLightConstantIndex, staryLightConstant);
        }
        /// <summary>
        /// Eight writes, nl1 to nl8 in order. NonliniearCorrection keeps the values read at
        /// construction.
        /// </summary>
        public override void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1, double nl2, double nl3, double nl4, double nl5, double nl6, double nl7, double nl8)
        {
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration1Index, nl1);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration2Index, nl2);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration3Index, nl3);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration4Index, nl4);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration5Index, nl5);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration6Index, nl6);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration7Index, nl7);
            instruction.writeInformationDouble(InSpectrometerMemoryBlock.NonlinearityCalibration8Index, nl8);
        }
        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.PolynomialNonlinearityCalibration, Nonlinearity);
        }
        public override void WriteOpticalBenchConfigurationInfomation(string OpticalBench)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.OpticalBenchConfigurationInfomationIndex, OpticalBench);
        }
        public override void WriteDetectorSerialNumber(string DetectorSerialNumber)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.DetectorSerialNumberIndex, DetectorSerialNumber);
        }
        public override void WritePCBVersionToSpectrometer(string PCBVersion)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.PCBVersionIndex, PCBVersion);
        }
        /// <summary>
        /// 0 is normal, 1 level, 2 synchronous and 3 posedge; other values send nothing.
        /// </summary>
        public override void SetTriggerMode(int Mode)
        {
            switch (Mode)
            {
                case 0:
                    TriggerMode triggerMode1 = TriggerMode.normal;
                    instruction.SetTriggerOfMode(triggerMode1);
                    break;
                case 1:
                    TriggerMode triggerMode2 = TriggerMode.level;
                    instruction.SetTriggerOfMode(triggerMode2);
                    break;
                case 2:
                    TriggerMode triggerMode3 = TriggerMode.synchronous;
                    instruction.SetTriggerOfMode(triggerMode3);
                    break;
                case 3:
                    TriggerMode triggerMode4 = TriggerMode.posedge;
                    instruction.SetTriggerOfMode(triggerMode4);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The getters forward to the instruction object and store nothing.
        /// </summary>
        public override String getPCBVersionFromSpectrometer()
        {
            return instruction.getPCBVersion();
        }

        public override String getFirmWareVersionFromSpectrometer()
        {
            return instruction.getFirmWareVersion();
        }
        public override String getOpticalBenchConfigurationInfoFromSpectrometer()
        {
            return instruction.getOpticalBenchConfigurationInfoFromSpectrometer();
        }
        public override String getDetectorSerialNumber()
        {
            return instruction.getDetectorSerialNumberFromSpectrometer();
        }
        public override double getPolynomialNonlinearityCalibration()
        {
            return instruction.getPolynomialNonlinearityCalibration();
        }

        public override void WriteNIRPointReport(String PointReport)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.NIRPointReport, PointReport);
        }

        public override void WriteFirmWareVersion(String FirmWareVersion)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.FirmWareVersionIndex, FirmWareVersion);
        }
        
        #region Function for TECController

        /// <summary>
        /// Forwards with a fixed second argument of 3, matching getTECTemperature.
        /// </summary>
        public override void SetTECTemperature(double intTemp)
        {
            tecController.SetTECTemperature(intTemp,3);
        }

        /// <summary>
        /// Under flagLock, reads the controller only if no spectrum read has SendSpectrumFlag set,
        /// and marks ReadTemperatureFlag so that SendSpectrumSingle waits. Otherwise it returns the
        /// cached Temperature at once. The finally block clears the flag even if the read throws.
        /// </summary>
        public override double getTECTemperature()
        {
            bool readNow;
            lock (flagLock)
            {
                readNow = !this.SendSpectrumFlag;
                if (readNow)
                {
                    this.ReadTemperatureFlag = true;
                }
            }
            if (readNow)
            {
                try
                {
                    // Caches the reading for calls made while a spectrum read is running.
                    this.Temperature = tecController.getTECTemperature(3);
                    return this.Temperature;
                }
                finally
                {
                    this.ReadTemperatureFlag = false;
                }
                

            }
            else
            {
                return this.Temperature;
            }
        }

        /// <summary>
        /// The fan and TEC switches call the controller directly, outside the flag handshake.
        /// </summary>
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

        #endregion
    }
}
