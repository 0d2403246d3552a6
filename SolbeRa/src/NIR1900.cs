/*
 * Controls a 256-pixel USB spectrometer with TEC cooling, registered under the class name NIR19S.
 * Construction opens the device and the TEC controller, sends the integration time and normal
 * trigger mode, and reads the bad pixel list from the device. Each SendSpectrum call polls until
 * the device is ready, reads a frame into a new buffer, repairs bad pixels from their good
 * neighbours, publishes the buffer as Counts and hands it to every Processor. SendWavelengths
 * turns four device-stored coefficients into a cubic wavelength axis. A shared lock and two flags
 * keep temperature queries and acquisitions from running at the same time; a query made during
 * acquisition returns the last cached temperature.
 */
#region using directives

using System;
using System.Collections.Generic;
using CyUSB;
using System.Threading;

#endregion

namespace SolbeRa
{
    class NIR1900 : USBSpectrometer
    {
        /// <summary>
        /// Set to the newest object on each GetInstance call; earlier instances are no longer
        /// referenced from here.
        /// </summary>
        private static NIR1900 m_Singleton;
        /// <summary>
        /// Cached TEC reading; it starts at 0 and is what getTECTemperature returns while an
        /// acquisition holds the device.
        /// </summary>
        private double temperature = 0;
        /// <summary>
        /// True from the moment SendSpectrum claims the device until its finally block runs.
        /// </summary>
        private bool sendSpectrumFlag = false;
        /// <summary>
        /// True while getTECTemperature is querying the controller; SendSpectrum polls it every 1
        /// ms before claiming the device.
        /// </summary>
        private bool readTemperatrueFlag = false;
        /// <summary>
        /// Serializes the check-and-set of both flags, so each side sees the other's claim
        /// atomically.
        /// </summary>
        private readonly object flagLock = new object();
        /// <summary>
        /// Bad pixel indices read once at construction. Runs of bad pixels are recognised by
        /// consecutive entries differing by one, so the patching logic depends on ascending order.
        /// </summary>
        private List<int> BadPointIndex = new List<int>();
        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }
        /// <summary>
        /// These accessors do no locking themselves; the methods that use them take flagLock.
        /// </summary>
        public bool SendSpectrumFlag
        {
            get { return sendSpectrumFlag; }
            set { sendSpectrumFlag = value; }
        }
        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set { readTemperatrueFlag = value; }
        }
       

        /// <summary>
        /// The device list must be assigned before OpenSpectrometerInstruction(index) opens the
        /// device, because every later setup call in this constructor uses that opened channel.
        /// NumberOfPixels is fixed at 256 before the arrays are sized from it.
        /// </summary>
        protected NIR1900(int index, USBDeviceList usbdl)
            : base()
        {
            WavelengthCorrection = new double[4];
            ProcessorList = new List<Processor>();

            ClassName = "NIR19S";
            NumberOfPixels = 256;
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];

            IsTECControl = true;


            instruction.UsbDevList = usbdl;

            instruction.OpenSpectrometerInstruction(index);

            instruction.checkData = false;
            instruction.SpectrometerLock = "solbera";
            // Gives Wavelength raw pixel numbers 0 to 255 until SendWavelengths writes calibrated
            // values.
            OpenSpectrometer(index);
            tecController.OpenTECController(usbdl, index);
            Thread.Sleep(500);
            // Pushes the object's existing IntegrationTime to the device; a failed transfer leaves
            // the field unchanged.
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);
            // An empty result leaves SendSpectrum passing raw data through unpatched.
            instruction.ReadNIRV2BadPoints(ref BadPointIndex);
        }

        /// <summary>
        /// Always constructs a fresh device object and stores it in m_Singleton. Because the
        /// constructor is protected, callers outside the class hierarchy obtain instances through
        /// this method.
        /// </summary>
        public static NIR1900 GetInstance(int index, USBDeviceList usbdl)
        {
            m_Singleton = new NIR1900(index, usbdl);
            return m_Singleton;
        }

        public void OpenSpectrometer(int index)
        {

            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = i;
            }

        }
        
        /// <summary>
        /// The command is 0x02 followed by intTime × 250 in big-endian 32-bit form. Example:
        /// intTime 40 gives 10000, which is sent as 0, 0, 39, 16 because 39 × 256 + 16 = 10000.
        /// IntegrationTime changes only on a successful transfer.
        /// </summary>
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            int intTimeInt = intTime * 250;
            // Exceptions, including OverflowException from Convert.ToByte on a negative product,
            // are swallowed, and IntegrationTime keeps its previous value.
            try
            {
                int bufLen = 5;
                byte[] buf = new byte[5];
                buf[0] = 0x02;
                buf[1] = Convert.ToByte((intTimeInt / 256 / 256 / 256) % 256);
                buf[2] = Convert.ToByte((intTimeInt / 256 / 256) % 256);
                buf[3] = Convert.ToByte((intTimeInt / 256) % 256);
                buf[4] = Convert.ToByte(intTimeInt % 256);
                bool bResult = ((CyUSBEndPoint)instruction.OutEndPoint).XferData(ref buf, ref bufLen);
                if (bResult)
                {
                    IntegrationTime = intTime;
                }
                Thread.Sleep(10);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Stores the serial number read from the device in SerialNumber before returning it.
        /// </summary>
        public override string ReadSerialNumberFromSpectrometer()
        {
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;
        }
        public override bool getSpecReadyFlag()
        {
            return instruction.specReadyFlag();
        }

        /// <summary>
        /// Claims the device, waits for readiness, reads NumberOfPixels values into a new buffer,
        /// patches bad pixels, then publishes. A ReadData result other than 1 ends the call without
        /// touching Counts or the processors.
        /// </summary>
        public override void SendSpectrum(bool withoutBK)
        {
            // The flag check and the claim happen inside one lock, so a temperature read cannot
            // slip in between them; when a read is in progress, the method retries every 1 ms.
            while (true)
            {
                lock (flagLock)
                {
                    if (!ReadTemperatureFlag)
                    {
                        SendSpectrumFlag = true;
                        break;
                    }
                }
                Thread.Sleep(1);
            }

            // The finally releases the claim on every exit, including the early return and any
            // exception.
            try
            {
                bool readyFlag = false;
                while (true)
                {
                    readyFlag = instruction.ReadyReadDataFromSpectrometer();
                    if (readyFlag)//判断是否正式开始读取光谱
                    {
                        break;
                    }
                    // The wait between polls is IntegrationTime / 10 with integer truncation: 250
                    // waits 25, and 9 or less uses Sleep(0), which only yields. The loop has no
                    // upper bound.
                    int iTime = (int)(IntegrationTime / 10);
                    if (iTime > 0)
                    {
                        Thread.Sleep(iTime);
                    }
                    else
                    {
                        Thread.Sleep(0);
                    }
                }
                // Reading into a new buffer means a failed frame leaves the last good spectrum in
                // Counts.
                double[] spectrumCounts = new double[Counts.Length];
                int mark = instruction.ReadData(NumberOfPixels, spectrumCounts);
                if (mark != 1)
                {
                    return;
                }
                // Patching is applied only for 1 to 7 bad pixels; larger or empty lists skip it.
                // Interior bad pixels take the mean of the nearest good pixels on each side, and
                // end pixels copy a neighbour.
                if (BadPointIndex.Count > 0 && BadPointIndex.Count <= 7)
                {
                    if (BadPointIndex.Count == 1)
                    {
                        // Example: pixel 100 becomes (counts[99] + counts[101]) / 2, pixel 0
                        // copies pixel 1, and pixel 255 copies pixel 254.
                        int index = BadPointIndex[0]; ;
                        if (index == 0)
                        {
                            spectrumCounts[index] = spectrumCounts[index + 1];
                        }
                        else if (index == (Counts.Length - 1))
                        {
                            spectrumCounts[Counts.Length - 1] = spectrumCounts[Counts.Length - 2];
                        }
                        else
                        {
                            spectrumCounts[index] = (spectrumCounts[index - 1] + spectrumCounts[index + 1]) / 2;
                        }
                    }
                    if (BadPointIndex.Count == 2)
                    {
                        int index1 = BadPointIndex[0]; ;
                        int index2 = BadPointIndex[1];
                        // An adjacent pair cannot borrow from itself: (0,1) copies pixel 2 into
                        // both, (254,255) copies pixel 253 into both, and an interior pair shares
                        // the mean of the pixels just outside it.
                        if (index2 - index1 == 1)
                        {
                            if (index1 == 0)
                            {
                                spectrumCounts[index1] = spectrumCounts[2];
                                spectrumCounts[index2] = spectrumCounts[2];
                            }
                            else if (index2 == (Counts.Length - 1))
                            {
                                spectrumCounts[index1] = spectrumCounts[index1 - 1];
                                spectrumCounts[index2] = spectrumCounts[index1 - 1];
                            }
                            else
                            {
                                spectrumCounts[index1] = (spectrumCounts[index1 - 1] + spectrumCounts[index2 + 1]) / 2;
                                spectrumCounts[index2] = spectrumCounts[index1];
                            }
                        }
                        else
                        {
                            // Non-adjacent pixels are each treated like a single bad pixel.
                            if (index1 == 0)
                            {
                                spectrumCounts[index1] = spectrumCounts[index1 + 1];
                            }
                            else if (index1 == (Counts.Length - 1))
                            {
                                spectrumCounts[index1] = spectrumCounts[index1 - 1];
                            }
                            else
                            {
                                spectrumCounts[index1] = (spectrumCounts[index1 - 1] + spectrumCounts[index1 + 1]) / 2;
                            }
                            if (index2 == 0)
                            {
                                spectrumCounts[index2] = spectrumCounts[index2 + 1];
                            }
                            else if (index2 == (Counts.Length - 1))
                            {
                                spectrumCounts[index2] = spectrumCounts[index2 - 1];
                            }
                            else
                            {
                                spectrumCounts[index2] = (spectrumCounts[index2 - 1] + spectrumCounts[index2 + 1]) / 2;
                            }
                        }
                    }
                    // Entries 1 to Count − 2 are examined together with their previous and next
                    // entries to detect runs. The first and last entries are recomputed inside the
                    // same loop body, once for three entries and on every pass for more.
                    if (BadPointIndex.Count >= 3)
                    {
                        for (int i = 1; i < (BadPointIndex.Count - 1); i++)
                        {
                            int indexi = BadPointIndex[i];
                            int indexj = BadPointIndex[i - 1];
                            int indexk = BadPointIndex[i + 1];
                            // The pixel follows the previous bad one, so the left source is indexj
                            // − 1; the right source skips the next entry when that is adjacent.
                            // Example [30,31,32]: pixel 31 becomes (counts[29] + counts[33]) / 2.
                            if (indexi - indexj == 1)
                            {
                                int right = (indexk - indexi == 1) ? indexk + 1 : indexi + 1;
                                if (indexj == 0)
                                {
                                    spectrumCounts[indexi] = spectrumCounts[right];
                                }
                                else if (indexi == (spectrumCounts.Length - 1) || right == spectrumCounts.Length)
                                {
                                    // The run reaches the last pixel here, so only the left source
                                    // is copied.
                                    spectrumCounts[indexi] = spectrumCounts[indexj - 1];
                                }
                                else
                                {
                                    spectrumCounts[indexi] = (spectrumCounts[right] + spectrumCounts[indexj - 1]) / 2;
                                }
                            }
                            else if (indexk - indexi == 1)
                            {
                                // The pixel opens a run; the right source jumps past the next
                                // entry and also past entry i + 2 if that continues the run.
                                // Example [5,60,61,62]: pixel 60 becomes (counts[59] + counts[63])
                                // / 2.
                                int right = (i + 2 < BadPointIndex.Count && BadPointIndex[i + 2] - indexk == 1) ? BadPointIndex[i + 2] + 1 : indexk + 1;
                                if (indexi == 0)
                                {
                                    spectrumCounts[indexi] = spectrumCounts[2];
                                }
                                else if (indexk == (spectrumCounts.Length - 1) || right == spectrumCounts.Length)
                                {
                                    spectrumCounts[indexi] = spectrumCounts[indexi - 1];
                                }
                                else
                                {
                                    spectrumCounts[indexi] = (spectrumCounts[indexi - 1] + spectrumCounts[right]) / 2;
                                }
                            }
                            else
                            {
                                // A pixel with no bad neighbour uses its own two neighbours.
                                if (indexi == 0)
                                {
                                    spectrumCounts[indexi] = spectrumCounts[indexi + 1];
                                }
                                else if (indexi == (Counts.Length - 1))
                                {
                                    spectrumCounts[indexi] = spectrumCounts[indexi - 1];
                                }
                                else
                                {
                                    spectrumCounts[indexi] = (spectrumCounts[indexi + 1] + spectrumCounts[indexi - 1]) / 2;
                                }
                            }
                            // If the first two entries are adjacent, the first pixel's right
                            // source lies past them, or past the third entry when that also
                            // continues the run. For [30,31,32], pixel 30 becomes (counts[29] +
                            // counts[33]) / 2.
                            int start = BadPointIndex[0];
                            int start1 = BadPointIndex[1];
                            if (start1 - start == 1)
                            {
                                int startRight = (BadPointIndex[2] - start1 == 1) ? BadPointIndex[2] + 1 : start1 + 1;
                                if (start == 0)
                                {
                                    spectrumCounts[start] = spectrumCounts[startRight];
                                }
                                else if (startRight == spectrumCounts.Length)
                                {
                                    spectrumCounts[start] = spectrumCounts[start - 1];
                                }
                                else
                                {
                                    spectrumCounts[start] = (spectrumCounts[start - 1] + spectrumCounts[startRight]) / 2;
                                }
                            }
                            else
                            {
                                // A lone first entry at pixel 0 copies counts[2]; elsewhere it
                                // averages its neighbours.
                                if (start == 0)
                                {
                                    spectrumCounts[start] = spectrumCounts[2];
                                }
                                else
                                {
                                    spectrumCounts[start] = (spectrumCounts[start - 1] + spectrumCounts[start + 1]) / 2;
                                }
                            }
                            // A last entry that ends a run averages counts[end − 2], already
                            // patched when the run is three long, with counts[end + 1]. At the
                            // final pixel it copies counts[length − 3], which is 253 here.
                            int end = BadPointIndex[BadPointIndex.Count - 1];
                            int end1 = BadPointIndex[BadPointIndex.Count - 2];
                            if (end - end1 == 1)
                            {
                                if (end == (spectrumCounts.Length - 1))
                                {
                                    spectrumCounts[end] = spectrumCounts[spectrumCounts.Length - 3];
                                }
                                else
                                {
                                    spectrumCounts[end] = (spectrumCounts[end - 2] + spectrumCounts[end + 1]) / 2;
                                }
                            }
                            else
                            {
                                if (end == (spectrumCounts.Length - 1))
                                {
                                    spectrumCounts[end] = spectrumCounts[spectrumCounts.Length - 3];
                                }
                                else
                                {
                                    spectrumCounts[end] = (spectrumCounts[end - 1] + spectrumCounts[end + 1]) / 2;
                                }
                            }
                        }
                    }
                }
                // The processors receive this same patched array.
                Counts = spectrumCounts;
                SendDataToProcessor(withoutBK);
            }
            finally
            {
                SendSpectrumFlag = false;
            }

        }

        /// <summary>
        /// Each Processor, in list order, gets the same Counts array and the withoutBK flag; with
        /// no processors registered, nothing receives the frame.
        /// </summary>
        private void SendDataToProcessor(bool withoutBK)
        {
            foreach (Processor processor in ProcessorList)
            {
                processor.SetCounts(Counts, withoutBK);
            }
        }

        /// <summary>
        /// Refills WavelengthCorrection in place from the device and returns that shared array.
        /// </summary>
        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }

        /// <summary>
        /// Coefficients are reread on every call, so the axis follows what is currently stored on
        /// the device; all processors share one Wavelength array.
        /// </summary>
        public override void SendWavelengths()
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();
            foreach (Processor processor in ProcessorList)
            {
                processor.SetWavelength(Wavelength);
            }
        }
        
        /// <summary>
        /// n = i + 1 is the one-based pixel number: c0 + c1·n + c2·n² + c3·n³. Example:
        /// coefficients {1000, 2.5, 0, 0} give 1002.5 for pixel 0 and 1640 for pixel 255.
        /// </summary>
        private void CalWavelength()
        {

            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = WavelengthCorrection[0] + WavelengthCorrection[1] * (i + 1) + WavelengthCorrection[2] * Math.Pow(i + 1, 2) + WavelengthCorrection[3] * Math.Pow(i + 1, 3);
            }
        }

        public override string getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }
        /// <summary>
        /// Information slots used by the writers: 0 serial number, 1 to 4 wavelength coefficients,
        /// 5 stray-light constant, 6 to 13 nonlinearity coefficients, and 14 to 19 the remaining
        /// strings.
        /// </summary>
        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            instruction.writeInformationString(0, sn);
        }

        /// <summary>
        /// w1 to w4 are written to slots 1 to 4 in argument order.
        /// </summary>
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
            instruction.writeInformationDouble(1, w1);
            instruction.writeInformationDouble(2, w2);
            instruction.writeInformationDouble(3, w3);
            instruction.writeInformationDouble(4, w4);
        }

        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant)
        {
            instruction.writeInformationString(5, staryLightConstant);
        }

        public override void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1, double nl2, double nl3, double nl4, double nl5, double nl6, double nl7, double nl8)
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

        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity)
        {
            instruction.writeInformationString(14, Nonlinearity);
        }

        public override void WriteOpticalBenchConfigurationInfomation(string OpticalBench)
        {
            instruction.writeInformationString(15, OpticalBench);
        }

        public override void WriteDetectorSerialNumber(string DetectorSerialNumber)
        {
            instruction.writeInformationString(16, DetectorSerialNumber);
        }

        public override void WritePCBVersionToSpectrometer(string PCBVersion)
        {
            instruction.writeInformationString(17, PCBVersion);
        }

        /// <summary>
        /// 0 to 3 select normal, level, synchronous and posedge; other values send nothing.
        /// </summary>
        public override void SetTriggerMode(int Mode)
        {
            switch (Mode)
            {
                case (0):
                    TriggerMode normal = TriggerMode.normal;
                    instruction.SetTriggerOfMode(normal);
                    break;
                case (1):
                    TriggerMode level = TriggerMode.level;
                    instruction.SetTriggerOfMode(level);
                    break;
                case (2):
                    TriggerMode synchronous = TriggerMode.synchronous;
                    instruction.SetTriggerOfMode(synchronous);
                    break;
                case (3):
                    TriggerMode posedge = TriggerMode.posedge;
                    instruction.SetTriggerOfMode(posedge);
                    break;
            }
        }

        public override string getPCBVersionFromSpectrometer()
        {
            return instruction.getPCBVersion();
        }

        public override string getFirmWareVersionFromSpectrometer()
        {
            return instruction.getFirmWareVersion();
        }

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

        public override void WriteNIRPointReport(string PointReport)
        {
            instruction.writeInformationString(18, PointReport);
        }
        public override void WriteFirmWareVersion(string FirmWareVersion)
        {
            instruction.writeInformationString(19, FirmWareVersion);
        }

        /// <summary>
        /// Forwards to the TEC controller with the fixed second argument 4, which matches what
        /// getTECTemperature passes.
        /// </summary>
        public override void SetTECTemperature(double intTemp)
        {
            tecController.SetTECTemperature(intTemp, 4);
        }

        /// <summary>
        /// During an acquisition this returns the cached value, 0 until the first real read,
        /// without querying the sensor. Otherwise it raises ReadTemperatureFlag under the lock,
        /// reads and caches the temperature, and clears the flag in finally, even if the read
        /// throws.
        /// </summary>
        public override double getTECTemperature()
        {
            bool spectrumBusy;
            lock (flagLock)
            {
                spectrumBusy = SendSpectrumFlag;
                if (!spectrumBusy)
                {
                    ReadTemperatureFlag = true;
                }
            }
            if (spectrumBusy)
            {
                return Temperature;
            }
            else
            {

                try
                {
                    Temperature = tecController.getTECTemperature(4);
                    return Temperature;
                }
                finally
                {
                    ReadTemperatureFlag = false;
                }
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
    }
}
