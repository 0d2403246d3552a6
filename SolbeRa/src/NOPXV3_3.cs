/*
 * Drives a USB spectrometer with a TEC controller whose raw frame holds 2048 pixels plus 10 extra
 * values at each end. SendSpectrum reads the full 2068-value frame through SendSpectrumSingle and
 * drops an all-zero frame. It then trims the ten values at each end into a new 2048-entry Counts,
 * patches bad pixels, and sends the pixel count and the counts to every Processor.
 * SendSpectrum1044 passes the raw 2068-value frame through unchanged. CalWavelength evaluates the
 * calibration cubic at pixel numbers 11 to 2058, so wavelengths line up with the trimmed pixels.
 * Spectrum and TEC temperature reads exclude each other through two flags set under flagLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyUSB;

namespace SolbeRa
{
    class NOPXV3_3 : USBSpectrometer
    {
        #region Properties

        /// <summary>
        /// Set to the newest object on every GetInstance call.
        /// </summary>
        private static NOPXV3_3 m_Singleton;
        /// <summary>
        /// Cached TEC temperature, returned while a spectrum read is in progress; 0.0 before the
        /// first read.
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
        /// Set by getTECTemperature while it reads the controller; SendSpectrumSingle waits until
        /// it is clear.
        /// </summary>
        private bool readTemperatrueFlag;
        /// <summary>
        /// Guards the check-then-set of the two flags above.
        /// </summary>
        private readonly object flagLock = new object();
        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set { readTemperatrueFlag = value; }
        }

        /// <summary>
        /// Width of a raw frame, 2068 = 10 + 2048 + 10. SendSpectrum and SendSpectrum1044 read this
        /// many values, and SendSpectrum trims back to NumberOfPixels.
        /// </summary>
        private int numberOfAllPixels;

        public int NumberOfAllPixels
        {
            get { return numberOfAllPixels; }
            set { numberOfAllPixels = value; }
        }
        
         /// <summary>
         /// Bad pixel indices, counted on the trimmed 2048-entry Counts rather than the raw frame.
         /// </summary>
         private List<int> BadPointIndex = new List<int>();
        #endregion

        /// <summary>
        /// The device list and buffers are set up before the device is opened. After a 500 ms pause
        /// the bad-pixel list is read, and then the integration time and trigger mode 0 (normal)
        /// are sent.
        /// </summary>
        private NOPXV3_3(int index, USBDeviceList usbdl)
        {
            WavelengthCorrection = new double[4];
            instruction.checkData = false;
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            this.ClassName = "NOVA2+Px";
            this.NumberOfPixels = 2048;
            this.Wavelength = new double[this.NumberOfPixels];
            this.Counts = new double[this.NumberOfPixels];
            // The equal margins on both sides make SendSpectrum's offset (2068 − 2048) / 2 come
            // out at 10.
            this.NumberOfAllPixels = 10 + 2048 + 10;
            this.IsTECControl = true;

            instruction.OpenSpectrometerInstruction(index);
            this.OpenSpectrometer(index);
            tecController.OpenTECController(usbdl, index);

            System.Threading.Thread.Sleep(500);
            instruction.ReadNovaV3_2BadPoints(ref BadPointIndex);
            this.SetIntegrationTimeToSpectrometer(IntegrationTime);
            this.SetTriggerMode(0);
            instruction.SpectrometerLock = "solbera";
        }

        /// <summary>
        /// Each call constructs and opens a new device and overwrites m_Singleton.
        /// </summary>
        public static NOPXV3_3 GetInstance(int index, USBDeviceList usbdl)
        {
            m_Singleton = new NOPXV3_3(index, usbdl);
            return m_Singleton;
        }

        /// <summary>
        /// Fills Wavelength with 0 to 2047, its own indices, until SendWavelengths computes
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
        /// Command byte 2, then intTime × 250 as four bytes, high byte first. For intTime 1000,
        /// itTime is 250000 = 3 × 65536 + 208 × 256 + 144, giving 2, 0, 3, 208, 144.
        /// IntegrationTime updates only if XferData returns true. Exceptions, including
        /// Convert.ToByte rejecting the negative parts of a negative product, are swallowed.
        /// </summary>
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            int itTime = intTime * 250;
            try
            {
                int count = 5;
                byte[] dataSend = new byte[count];
                dataSend[0] = Convert.ToByte(2);
                dataSend[1] = Convert.ToByte((itTime / (256 * 256 * 256)) % 256);
                dataSend[2] = Convert.ToByte((itTime / (256 * 256)) % 256);
                dataSend[3] = Convert.ToByte((itTime / (256)) % 256);
                dataSend[4] = Convert.ToByte(itTime % 256);
                bool ret = ((CyUSBEndPoint)instruction.OutEndPoint).XferData(ref dataSend, ref count);
                if (ret)
                {
                    IntegrationTime = intTime;
                }
                System.Threading.Thread.Sleep(10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Keeps the device's value in SerialNumber and returns it.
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
        /// <summary>
        /// Whatever the caller passes, the processors receive withoutBK = true.
        /// </summary>
        public override void SendSpectrum(bool withoutBK)
        {
            withoutBK = true;
            double[] data = SendSpectrumSingle(this.NumberOfAllPixels);
            // Checks pixels 0 and 512 before scanning every value; only a frame that is zero
            // throughout is dropped, leaving Counts as it was.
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
            // Allocates a new Counts each call, so an array passed to processors earlier is not
            // overwritten. k = (2068 − 2048) / 2 = 10, so Counts[0] = data[10] and Counts[2047] =
            // data[2057], and the 10 values at each end are discarded.
            Counts = new double[NumberOfPixels];
            int k = (NumberOfAllPixels - NumberOfPixels) / 2;
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Counts[i] = data[i + k];
            }
            
            // Patching is applied in list order, so adjacent bad pixels see already-patched
            // values; an inner pixel whose right neighbour is also bad copies its left neighbour.
            if (this.BadPointIndex.Count > 0 && this.BadPointIndex.Count <= 7)
            {
                // Runs only for 1 to 7 bad entries, and indices refer to the trimmed array, so bad
                // index 0 is raw value 10. Bad index 2047 takes Counts[2046]. Bad index 300, with
                // 301 not listed, becomes (Counts[299] + Counts[301]) / 2.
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
            // Reports 2048 pixels, the trimmed length, to each processor.
            SendDataToProcessor(withoutBK, this.NumberOfPixels, false);
        }

        /// <summary>
        /// Passes all 2068 raw values with no zero check, trimming or bad-pixel patching, and
        /// reports 2068 pixels to the processors. After this call Counts has 2068 entries while
        /// Wavelength keeps 2048.
        /// </summary>
        public override void SendSpectrum1044(bool withoutBK)
        {
            double[] data = SendSpectrumSingle(this.NumberOfAllPixels);
            Counts = data;
          
            SendDataToProcessor(withoutBK, this.NumberOfAllPixels, true);
        }

        /// <summary>
        /// Waits in 1 ms steps until no temperature read holds the device, then sets
        /// SendSpectrumFlag inside the same lock. It then polls for readiness and reads the
        /// requested number of values into a new array. The finally block clears the flag even if a
        /// device call throws.
        /// </summary>
        private double[] SendSpectrumSingle(int pixels)
        {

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
                    // The poll interval is a tenth of IntegrationTime in milliseconds, for example
                    // 5 ms for 50; a zero quotient gives Sleep(0), which only yields.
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
        /// Each processor gets SetPixels before SetCounts, so it learns the array length before it
        /// receives the array.
        /// </summary>
        private void SendDataToProcessor(bool withoutBK,int pixels,bool hasdarkpoint)
        {
            foreach (Processor p in this.ProcessorList)
            {
                p.SetPixels(pixels);
                p.SetCounts(this.Counts, withoutBK);
            }
        }

        /// <summary>
        /// Reads the coefficients into WavelengthCorrection and returns that same shared array.
        /// </summary>
        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }
        /// <summary>
        /// Reads the coefficients before CalWavelength uses them, then gives every processor the
        /// same Wavelength instance.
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
        /// Only i from 10 to 2057 are evaluated, and they are stored at i-10, filling all 2048
        /// Wavelength entries. For example, the value for the 1-based pixel
        /// number 11 goes into Wavelength[0].
        /// </summary>
        private void CalWavelength()
        {
            // With coefficients 400, 0.5, 0 and 0, Wavelength[0] is 400 + 0.5 × 11 = 405.5 and
            // Wavelength[2047] is 400 + 0.5 × 2058 = 1429.
            for (int i = 0; i < NumberOfPixels + 10; i++)
            {
                if (i >= 10)
                {
                    Wavelength[i - 10] =
                        WavelengthCorrection[0] +
                        WavelengthCorrection[1] * (i + 1) +
                        WavelengthCorrection[2] * Math.Pow((i + 1), 2) +
                        WavelengthCorrection[3] * Math.Pow((i + 1), 3);
                }
            }
        }


        /// <summary>
        /// Caches the value in StrayLightConstant before returning it.
        /// </summary>
        public override string getStrayLightConstantFromSpectrometer()
        {
            this.StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }

        /// <summary>
        /// The Write methods each store one value in the device memory slot named by the
        /// InSpectrometerMemoryBlock index; no local field is updated.
        /// </summary>
        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            instruction.writeInformationString(InSpectrometerMemoryBlock.SerialNumberIndex, sn);
        }
        /// <summary>
        /// Four writes in coefficient order; the cached WavelengthCorrection changes only on the
        /// next read back from the device.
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
        /// Eight writes in argument order, nl1 to nl8.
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
        /// 0 selects normal, 1 level, 2 synchronous and 3 posedge; any other value sends no
        /// command.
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
        /// The getters below return the instruction object's answers without caching them.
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
        /// Passes the requested temperature with a fixed second argument of 3, the same one
        /// getTECTemperature uses.
        /// </summary>
        public override void SetTECTemperature(double intTemp)
        {
            tecController.SetTECTemperature(intTemp,3);
        }

        /// <summary>
        /// Reads the controller only if SendSpectrumFlag is clear, setting ReadTemperatureFlag
        /// inside the lock so a spectrum read waits. While a spectrum read runs it returns the
        /// cached Temperature immediately. The finally block releases the flag even if the
        /// controller throws.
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
                        // Stores the new reading so that skipped calls return it.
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
        /// The fan and TEC switches bypass the flag handshake and call the controller directly.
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
