/*
 * Drives one kind of USB spectrometer through the inherited instruction object and passes each
 * spectrum and wavelength table to every Processor in ProcessorList. SendSpectrum writes the
 * acquisition command, polls until data is ready, reads NumberOfPixels counts into Counts, runs
 * the DeadPixelsProcessor hook and hands Counts to the processors. SendWavelengths reads the
 * calibration coefficients from the device, turns them into one wavelength per pixel and hands
 * that table to the processors. The two flags, guarded by flagLock, keep an acquisition and a
 * temperature read from overlapping: each side waits on the lock while the other's flag is set.
 * The Write methods store calibration and information values in numbered device slots, and the get
 * methods read them back.
 */
using System;
using System.Threading;

namespace SolbeRa
{
    class CCD_Hamamatsu_G9203_Seires : USBSpectrometer
    {
        private double temperature;

        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }

        /// <summary>
        /// Volatile so the getter can read it without the lock. Writes happen under flagLock, and
        /// PulseAll wakes callers blocked in the ReadTemperatureFlag setter.
        /// </summary>
        private volatile bool sendSpectrumFlag;
        private readonly object flagLock = new object();

        public bool SendSpectrumFlag
        {
            get { return sendSpectrumFlag; }
            set { lock (flagLock) { sendSpectrumFlag = value; Monitor.PulseAll(flagLock); } }
        }

        /// <summary>
        /// A temperature reader sets this to true to hold off SendSpectrum, and sets it back to
        /// false to release it.
        /// </summary>
        private volatile bool readTemperatrueFlag;

        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set
            {
                // Setting true blocks the caller until no acquisition is running. Setting false
                // never waits and only wakes waiters.
                lock (flagLock)
                {
                    while (value && sendSpectrumFlag) Monitor.Wait(flagLock);
                    readTemperatrueFlag = value;
                    Monitor.PulseAll(flagLock);
                }
            }
        }

        public CCD_Hamamatsu_G9203_Seires()
        {
            // Five slots, but CalWavelength reads only indexes 0 to 3.
            WavelengthCorrection = new Double[5];

            // Going through the setters takes flagLock. Neither setter blocks here, because both
            // flags start false and false values never wait.
            SendSpectrumFlag = false;
            ReadTemperatureFlag = false;
            Temperature = 0;
        }

        /// <summary>
        /// 打开光谱仪并根据探测器响应波段为波长赋值
        /// </summary>
        /// <param name="index"></param>
        public void OpenSpectrometer(int index)
        {
            // Sets Wavelength to the pixel indexes until calibration data is read.
            for (int i = 0; i < NumberOfPixels; i++)
                Wavelength[i] = i;
            instruction.SpectrometerLock = "";
        }

        public override string ReadSerialNumberFromSpectrometer()
        {
            // Caches the value in SerialNumber as well as returning it.
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;
        }

        /// <summary>
        /// 读取系列设备温度（系列设备的温度控制需要有或没有反馈）
        /// </summary>
        /// <returns></returns>
        public override double ReadTemperature()
        {
            // Fixed value returned without any device exchange. Temperature is not updated.
            return 25;
        }

        /// <summary>
        /// Waits for any temperature read to finish, then sets SendSpectrumFlag. This is the flag
        /// that the NOVA temperature and integration-time code checks.
        /// </summary>
        public override void SendSpectrum(bool withoutBK)
        {
            // Waits for a temperature read to finish. Once sendSpectrumFlag is true, a new
            // ReadTemperatureFlag = true call blocks until the property is cleared at the end of
            // this method.
            lock (flagLock)
            {
                while (readTemperatrueFlag) Monitor.Wait(flagLock);
                // Set directly without PulseAll: the only waiters wait for this flag to be false,
                // so setting it true gives them nothing to wake for.
                sendSpectrumFlag = true;
            }
            instruction.WriteNIRCommand();
            instruction.ReadyReadDataFromNIR();
            while (!instruction.checkData) instruction.ReadyReadDataFromNIR();
            // Fills Counts with NumberOfPixels values. Processors see them only after the
            // dead-pixel step below.
            instruction.ReadNIRData(NumberOfPixels, Counts);
            System.Threading.Thread.Sleep(10);
            // Empty here and virtual, so a subclass can adjust Counts before the processors
            // receive them.
            DeadPixelsProcessor();
            SendDataToProcessor(withoutBK);
            // Clearing through the property pulses flagLock and releases any waiting temperature
            // reader.
            SendSpectrumFlag = false;
        }

        private void SendDataToProcessor(bool withoutBK)
        {
            // Each processor receives the same Counts reference and the same withoutBK flag.
            foreach (Processor temp in ProcessorList)
            {
                temp.SetCounts(Counts, withoutBK);
            }
        }

        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            // Reads fresh coefficients from the device on every call and returns the shared array.
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            return WavelengthCorrection;
        }

        public override void SendWavelengths()
        {
            // Must come before CalWavelength, which computes from whatever WavelengthCorrection
            // holds.
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);
            CalWavelength();

            foreach (Processor temp in ProcessorList)
            {
                temp.SetWavelength(Wavelength);
            }
        }

        /// <summary>
        /// Cubic in pixel number n = i + 1, which starts at 1, not 0. Only coefficients 0 to 3 are
        /// used. For example, c = {500, 0.5, 0, 0} gives 500.5 at the first pixel.
        /// </summary>
        private void CalWavelength()
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                // For example, i = 9 gives n = 10, and with c = {0, 1, 0.01, 0} this yields 10 +
                // 0.01 × 100 = 11.
                Wavelength[i] = WavelengthCorrection[0] + WavelengthCorrection[1] * (i + 1) + WavelengthCorrection[2]
                                    * Math.Pow((i + 1), 2) + WavelengthCorrection[3] * Math.Pow((i + 1), 3);
            }
        }

        public override string getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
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

        public override string getNIRPointReport()
        {
            return instruction.getNIRPointReport();
        }

        public virtual void DeadPixelsProcessor()
        { }

        /// <summary>
        /// 写入序列号
        /// </summary>
        /// <returns></returns>
        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            // Slot numbers 0 to 19 select which stored information field is written.
            instruction.writeInformationString(0, sn);
        }

        /// <summary>
        /// 写入波长校正系数
        /// </summary>
        /// <returns></returns>
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
            // Slots 1 to 4 take w1 to w4 in order. These are the four coefficients that
            // CalWavelength uses.
            instruction.writeInformationDouble(1, w1);
            instruction.writeInformationDouble(2, w2);
            instruction.writeInformationDouble(3, w3);
            instruction.writeInformationDouble(4, w4);

        }
        /// <summary>
        /// 写杂散光常数
        /// </summary>
        /// <returns></returns>
        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant)
        {
            instruction.writeInformationString(5, staryLightConstant);
        }

        /// <summary>
        /// 参数从1到8次 只有当8个参数全部有效时 才代表非线性校正系数有效  
        /// 因此 其中的一个参数不可以单独设置
        /// </summary>
        /// <returns></returns>
        public override void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1, double nl2, double nl3, double nl4, double nl5, double nl6, double nl7, double nl8)
        {
            // Slots 6 to 13 take the eight coefficients in order, so all eight are written in one
            // call.
            instruction.writeInformationDouble(6, nl1);
            instruction.writeInformationDouble(7, nl2);
            instruction.writeInformationDouble(8, nl3);
            instruction.writeInformationDouble(9, nl4);
            instruction.writeInformationDouble(10, nl5);
            instruction.writeInformationDouble(11, nl6);
            instruction.writeInformationDouble(12, nl7);
            instruction.writeInformationDouble(13, nl8);
        }

        /// <summary>
        /// 写多项式非线性度校正
        /// </summary>
        /// <returns></returns>
        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity)
        {
            instruction.writeInformationString(14, Nonlinearity);
        }
        /// <summary>
        /// 写光机配置信息
        /// </summary>
        /// <returns></returns>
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
        /// 写近红外出厂点报告
        /// </summary>
        /// <returns></returns>
        public override void WriteNIRPointReport(string PointReport)
        {
            // Splits on single spaces. Each token must be a decimal number from 0 to 255. Doubled
            // spaces produce an empty token, which makes Convert.ToByte throw. For example, "12 0
            // 255" becomes {12, 0, 255}.
            string[] Three_Byte = PointReport.Split(' ');
            byte[] returnValue = new byte[Three_Byte.Length];
            for (int i = 0; i < Three_Byte.Length; i++)
            {
                returnValue[i] = Convert.ToByte(Three_Byte[i]);
            }
            // Slot 18 is the only slot written as a byte array.
            instruction.writeInformationByteArray(18, returnValue);
        }

        public override void WriteFirmWareVersion(string FirmWareVersion)
        {
            instruction.writeInformationString(19, FirmWareVersion);
        }
    }
}
