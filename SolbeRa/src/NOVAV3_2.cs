/*
 * Drives a 1024-pixel spectrometer over CyUSB, registered under the class name NOVA2S. The
 * constructor opens the device, reads the bad-pixel list, opens the TEC controller, and after a
 * short wait sets the integration time and normal triggering. SendSpectrum waits for its turn
 * against TEC reads, polls until a frame is ready, discards an all-zero frame, repairs listed bad
 * pixels and gives the array to every Processor as Counts. SendWavelengths builds a cubic
 * wavelength axis from four device coefficients. The remaining members forward reads,
 * numbered-slot writes and TEC or fan switching to instruction and tecController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using CyUSB;

namespace SolbeRa
{
    class NOVAV3_2 : USBSpectrometer
    {
        private static NOVAV3_2 m_Singleton;
        /// <summary>
        /// Bad pixel indices from the device; repair runs only when one to seven are listed.
        /// </summary>
        private List<int> BadPointIndex = new List<int>();
        /// <summary>
        /// Arrays are allocated before OpenSpectrometer fills Wavelength, and the device is opened
        /// before any command is sent to it.
        /// </summary>
        private NOVAV3_2(int index, USBDeviceList usbdl)
            : base()
        {
            WavelengthCorrection = new double[4];

            instruction.checkData = false;
            ProcessorList = new List<Processor>();
            instruction.UsbDevList = usbdl;
            ClassName = "NOVA2S";
            NumberOfPixels = 1024;
            Wavelength = new double[NumberOfPixels];
            Counts = new double[NumberOfPixels];
            IsTECControl = true;
            instruction.OpenSpectrometerInstruction(index);
            OpenSpectrometer(index);
            instruction.ReadNovaV3_2BadPoints(ref BadPointIndex);
            tecController.OpenTECController(usbdl, index);
            Thread.Sleep(500);
            SetIntegrationTimeToSpectrometer(IntegrationTime);
            SetTriggerMode(0);
            instruction.SpectrometerLock = "solbera";
        }

        /// <summary>
        /// Constructs a new object on every call, reopening the hardware, and overwrites
        /// m_Singleton.
        /// </summary>
        public static NOVAV3_2 GetInstance(int index, USBDeviceList usbdl)
        {
            m_Singleton = new NOVAV3_2(index, usbdl);
            return m_Singleton;
        }

        #region 设置波长
        /// <summary>
        /// Fills Wavelength with the indices 0 to 1023 until SendWavelengths supplies calibrated
        /// values.
        /// </summary>
        public void OpenSpectrometer(int index)
        {

            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = i;
            }
        }
        #endregion
        #region 设置积分时间(使用ms)
        /// <summary>
        /// Scales milliseconds by 250 and sends 0x02 plus the product in big-endian order. For 1 ms
        /// the product is 250, so the bytes are 0x02, 0, 0, 0, 250. IntegrationTime is updated only
        /// on a successful transfer.
        /// </summary>
        public override void SetIntegrationTimeToSpectrometer(int intTime)
        {
            int tmpIntTime = intTime * 250;
            // A negative input drives a remainder negative, Convert.ToByte throws, and the empty
            // catch returns with IntegrationTime unchanged.
            try
            {
                int len = 5;
                byte[] comm = new byte[len];
                comm[0] = 0x02;
                comm[1] = Convert.ToByte((tmpIntTime / 256 / 256 / 256) % 256);
                comm[2] = Convert.ToByte((tmpIntTime / 256 / 256) % 256);
                comm[3] = Convert.ToByte((tmpIntTime / 256) % 256);
                comm[4] = Convert.ToByte((tmpIntTime) % 256);
                bool res = instruction.OutEndPoint.XferData(ref comm, ref len);
                if (res)
                {
                    IntegrationTime = intTime;
                }
                Thread.Sleep(10);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region 读取光谱仪序列号
        /// <summary>
        /// Caches the serial in SerialNumber and returns it.
        /// </summary>
        public override string ReadSerialNumberFromSpectrometer()
        {
            SerialNumber = instruction.ReadSeiresNumber();
            return SerialNumber;
        }
        #endregion
        #region 读取温度
        public override double ReadTemperature()
        {
            return instruction.ReadTemperature();
        }
        #endregion
        #region 判断光谱数据是否可以被发送
        public override bool getSpecReadyFlag()
        {
            return instruction.specReadyFlag();
        }
        #endregion

        #region 发送光谱数据(counts等效于Data)
        /// <summary>
        /// Each call yields a new array, so processors that kept an earlier Counts reference still
        /// see the earlier frame.
        /// </summary>
        public override void SendSpectrum(bool withoutBK)
        {
            double[] data = SendSpectrumSingle();
            // Values 0 and 512 are checked first; only when both are zero is every value scanned.
            // An all-zero frame returns early, leaving Counts unchanged and notifying no
            // processor.
            if (data[0] == 0 && data[512] == 0)
            {
                int abort = 1;
                foreach (double datum in data)
                {
                    if (datum != 0)
                    {
                        abort = 0;
                        break;
                    }
                }
                if (abort == 1)
                {
                    return;
                }
            }
            // No entries, or more than seven, means the frame passes on unrepaired.
            if (BadPointIndex.Count > 0 && BadPointIndex.Count <= 7)
            {
                // Applied in list order, so adjacent bad pixels chain off values already repaired;
                // an inner pixel whose right neighbour is also bad copies its left neighbour.
                foreach (int i in BadPointIndex)
                {
                    // Edge pixels copy their only neighbour.
                    if (i == 0)
                    {
                        data[i] = data[i + 1];
                    }
                    else if (i == Counts.Length - 1)
                    {
                        data[Counts.Length - 1] = data[Counts.Length - 2];
                    }
                    else
                    {
                        // With a good right neighbour the pixel becomes the mean, for example 8
                        // and 12 give 10.
                        data[i] = BadPointIndex.Contains(i + 1) ? data[i - 1] : (data[i - 1] + data[i + 1]) / 2;
                    }
                }
            }
            // Counts must be set before SendDataToProcessor, which reads the field.
            Counts = data;
            SendDataToProcessor(withoutBK);
        }

        #region 发送单次光谱数据
        /// <summary>
        /// Each pass takes flagLock and, if no temperature read is marked, sets SendSpectrumFlag
        /// and leaves. Otherwise it releases the lock and sleeps 1 ms, so getTECTemperature cannot
        /// slip in between the test and the set.
        /// </summary>
        private double[] SendSpectrumSingle()
        {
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
            // From here on SendSpectrumFlag is set, and the finally clears it even if polling or
            // reading throws.
            try
            {
                bool res;
                int s_t;
                // Sleeps a tenth of IntegrationTime between polls: 30 ms gives 3 ms, and under 10
                // ms rounds to 0, so Sleep(0) only yields. The loop has no timeout.
                while (true)
                {
                    res = instruction.ReadyReadDataFromSpectrometer();
                    if (res)
                    {
                        break;
                    }
                    s_t = (int)(IntegrationTime / 10.0);
                    if (s_t > 0)
                    {
                        Thread.Sleep(s_t);
                    }
                    else
                    {
                        Thread.Sleep(0);
                    }
                }
                // A fresh array per frame; ReadData is asked for NumberOfPixels values.
                double[] data = new double[NumberOfPixels];
                instruction.ReadData(NumberOfPixels,data);
                return data;
            }
            finally { SendSpectrumFlag = false; }
        }
        #endregion

        #region 发送数据给处理队列（非平均除暗时间）
        /// <summary>
        /// Every processor gets the same Counts reference, not a copy, and the withoutBK flag.
        /// </summary>
        private void SendDataToProcessor(bool withoutBK)
        {
            foreach (Processor processor in ProcessorList)
            {
                processor.SetCounts(Counts, withoutBK);
            }
        }
        #endregion

        #endregion
        #region 获取波长校正系数
        /// <summary>
        /// Returns the shared WavelengthCorrection array object, not a copy.
        /// </summary>
        public override double[] getWavelengthCorrection(int spectrometerIndex)
        {
            instruction.ReadWavelengthCalibrationCoefficients(WavelengthCorrection);

            return WavelengthCorrection;
        }
        #endregion
        #region 发送波长
        /// <summary>
        /// Reads the coefficients, rebuilds the axis, then gives every processor the same
        /// Wavelength array.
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
        #endregion
        #region 将波长系数转换成实际波长
        /// <summary>
        /// Cubic in n = i + 1. With coefficients 300, 0.4, 0, 0, pixel 0 gives 300.4 and pixel 1023
        /// gives 709.6.
        /// </summary>
        private void CalWavelength()
        {
            for (int i = 0; i < NumberOfPixels; i++)
            {
                Wavelength[i] = WavelengthCorrection[0] + WavelengthCorrection[1] * (i + 1) + WavelengthCorrection[2] * Math.Pow((i + 1), 2) + WavelengthCorrection[3] * Math.Pow((i + 1), 3);
            }
        }
        #endregion
        #region 读取杂散光系数
        /// <summary>
        /// Caches the stray-light string in StrayLightConstant and returns it.
        /// </summary>
        public override string getStrayLightConstantFromSpectrometer()
        {
            StrayLightConstant = instruction.GetStrayLightConstantFromSpectrometer();
            return StrayLightConstant;
        }
        #endregion
        #region 写入序列号
        /// <summary>
        /// Slot 0 holds the serial. The writers here use slots 0 to 19, each field in its own slot.
        /// </summary>
        public override void WriteSerialNumberToSpectrometer(string sn)
        {
            instruction.writeInformationString(0, sn);
        }
        #endregion
        #region 写入波长校正系数
        /// <summary>
        /// Slots 1 to 4 in argument order; if a later call throws, the earlier ones are already
        /// issued.
        /// </summary>
        public override void WriteWavelengthCalibrationCoefficientsToSpectrometer(double w1, double w2, double w3, double w4)
        {
            instruction.writeInformationDouble(1, w1);
            instruction.writeInformationDouble(2, w2);
            instruction.writeInformationDouble(3, w3);
            instruction.writeInformationDouble(4, w4);
        }
        #endregion
        #region 写入杂散光系数
        public override void WriteStrayLightConstantToSpectrometer(string staryLightConstant)
        {
            instruction.writeInformationString(5, staryLightConstant);
        }
        #endregion
        #region 写入非线性校正系数
        /// <summary>
        /// Slots 6 to 13 in argument order.
        /// </summary>
        public override void WriteNonLinearityCorrectionCoefficientsToSpectrometer(double nl1,
            double nl2,
            double nl3,
            double nl4,
            double nl5,
            double nl6,
            double nl7,
            double nl8)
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
        #endregion
        #region 写入波长非线性度校准多项式参数
        /// <summary>
        /// This writer and the next three fill slots 14 to 17.
        /// </summary>
        public override void WritePolynomialNonlinearityCalibration(string Nonlinearity)
        {
            instruction.writeInformationString(14, Nonlinearity);
        }
        #endregion
        #region 写入光学台（小车）配置
        public override void WriteOpticalBenchConfigurationInfomation(string OpticalBench)
        {
            instruction.writeInformationString(15, OpticalBench);
        }
        #endregion
        #region 写入探测器序列号
        public override void WriteDetectorSerialNumber(string DetectorSerialNumber)
        {
            instruction.writeInformationString(16, DetectorSerialNumber);
        }
        #endregion
        #region 写入PCB板号
        public override void WritePCBVersionToSpectrometer(string PCBVersion)
        {
            instruction.writeInformationString(17, PCBVersion);
        }
        #endregion
        #region 设置触发模式
        /// <summary>
        /// 0 is normal, 1 level, 2 synchronous and 3 positive edge. Any other value sends nothing.
        /// </summary>
        public override void SetTriggerMode(int Mode)
        {
            switch (Mode)
            {
                case 0: //Normal
                    TriggerMode tm0 = TriggerMode.normal;
                    instruction.SetTriggerOfMode(tm0);
                    break;
                case 1: //Level
                    TriggerMode tm1 = TriggerMode.level;
                    instruction.SetTriggerOfMode(tm1);
                    break;
                case 2: //Synchro
                    TriggerMode tm2 = TriggerMode.synchronous;
                    instruction.SetTriggerOfMode(tm2);
                    break;
                case 3: //Edge
                    TriggerMode tm3 = TriggerMode.posedge;
                    instruction.SetTriggerOfMode(tm3);
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 获取PCB板号
        public override string getPCBVersionFromSpectrometer()
        {
            return instruction.getPCBVersion();
        }
        #endregion
        #region 获取固件版本号
        public override string getFirmWareVersionFromSpectrometer()
        {
            return instruction.getFirmWareVersion();
        }
        #endregion
        #region 获取光学台型号
        public override string getOpticalBenchConfigurationInfoFromSpectrometer()
        {
            return instruction.getOpticalBenchConfigurationInfoFromSpectrometer();
        }
        #endregion
        #region 获取探测器序列号
        public override string getDetectorSerialNumber()
        {
            return instruction.getDetectorSerialNumberFromSpectrometer();
        }
        #endregion
        #region 获取波长非线性度校准多项式参数
        public override double getPolynomialNonlinearityCalibration()
        {
            return instruction.getPolynomialNonlinearityCalibration();
        }
        #endregion
        #region 写入近红外报告
        /// <summary>
        /// This writer and the next use slots 18 and 19.
        /// </summary>
        public override void WriteNIRPointReport(string PointReport)
        {
            instruction.writeInformationString(18, PointReport);
        }
        #endregion
        #region 写入固件版本号
        public override void WriteFirmWareVersion(string FirmWareVersion)
        {
            instruction.writeInformationString(19, FirmWareVersion);
        }
        #endregion

        #region TEC相关程序
        /// <summary>
        /// Last TEC reading, 0 until the first read. It is returned unchanged when acquisition
        /// blocks a read.
        /// </summary>
        private double temperature = 0;

        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }

        /// <summary>
        /// Held only for the short test-and-set steps on the two flags, never across device calls.
        /// </summary>
        private readonly object flagLock = new object();

        /// <summary>
        /// Set under flagLock by SendSpectrumSingle once no temperature read is marked, and cleared
        /// in its finally.
        /// </summary>
        private bool sendSpectrumFlag = false;

        public bool SendSpectrumFlag
        {
            get { return sendSpectrumFlag; }
            set { sendSpectrumFlag = value; }
        }

        /// <summary>
        /// Set under flagLock by getTECTemperature when no acquisition is marked, and cleared after
        /// the read.
        /// </summary>
        private bool readTemperatrueFlag = false;

        public bool ReadTemperatureFlag
        {
            get { return readTemperatrueFlag; }
            set { readTemperatrueFlag = value; }
        }

        #region 设置TEC温度
        /// <summary>
        /// 设置TEC温度
        /// </summary>
        /// <param name="intTemp"></param>
        public override void SetTECTemperature(double intTemp)
        {
            // Forwards with the same second argument, 3, that getTECTemperature uses.
            tecController.SetTECTemperature(intTemp, 3);
        }
        #endregion

        #region 获取TEC温度
        /// <summary>
        /// Decides under flagLock whether to read, then calls the TEC controller outside the lock.
        /// During acquisition it returns the cached Temperature.
        /// </summary>
        public override double getTECTemperature()
        {
            bool readNow;
            lock (flagLock)
            {
                readNow = !SendSpectrumFlag;
                if (readNow)
                {
                    ReadTemperatureFlag = true;
                }
            }
            if (readNow)
            {
                try
                {
                    Temperature = tecController.getTECTemperature(3);
                    return Temperature;
                }
                finally
                {
                    // Cleared even if the read throws; otherwise SendSpectrumSingle would keep
                    // looping on the flag.
                    ReadTemperatureFlag = false;
                }
            }
            else
            {
                return Temperature;
            }
        }
        #endregion

        #region 设置风扇开
        /// <summary>
        /// Fan and TEC switching forward straight to tecController without consulting either flag.
        /// </summary>
        public override void SetFanOn()
        {
            tecController.SetFanOn();
        }
        #endregion

        #region 设置风扇关
        public override void SetFanOff()
        {
            tecController.SetFanOff();
        }
        #endregion

        #region 设置TEC开
        public override void SetTECOn()
        {
            tecController.SetTECOn();
        }
        #endregion

        #region 设置TEC关
        public override void SetTECOff()
        {
            tecController.SetTECOff();
        }
        #endregion

        #endregion
    }
}
