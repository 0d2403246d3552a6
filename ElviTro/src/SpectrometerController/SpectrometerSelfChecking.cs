/*
 * Keeps one process-wide table of saved settings for each spectrometer, keyed by serial number.
 * Load_SpectrometerSelfChecking creates the single shared instance on first use. The spectrometer
 * table adds an entry the first time it sees a serial number and writes each settings change
 * through to it. After a device is attached or removed, it reads the entries back to re-apply
 * averaging, boxcar width, integration time, target temperature, fan and TEC state.
 */
using System.Collections.Generic;

namespace ElviTro.SpectrometerController
{
    /// <summary>
    /// 谱仪状态参数自检程序
    /// </summary>
    public class SpectrometerSelfChecking : Dictionary<string, SpectrometerInfoParams>
    {
        /// <summary>
        /// Shared instance; it stays null until the first Load call.
        /// </summary>
        private static SpectrometerSelfChecking spectrometerSelfChecking;

        /// <summary>
        /// The constructor is public, so an instance created directly is separate from the shared
        /// one that Load returns.
        /// </summary>
        public SpectrometerSelfChecking() { }

        /// <summary>
        /// 加载谱仪状态参数自检程序
        /// </summary>
        public static SpectrometerSelfChecking Load_SpectrometerSelfChecking()
        {
            if (null == spectrometerSelfChecking)
            {
                spectrometerSelfChecking = new SpectrometerSelfChecking();
            }
            return spectrometerSelfChecking;
        }

    }

    /// <summary>
    /// 光谱仪信息类
    /// </summary>
    public sealed class SpectrometerInfoParams
    {
        private int average;
        private int windowsOfBox;
        private int integrationTime;
        private double TECtemperature;
        private bool IsFan;
        private bool IsTEC;

        /// <summary>
        /// Holds one spectrometer's settings. The constructor stores the values as given, with no
        /// range checks, and each Set method overwrites one field.
        /// </summary>
        public SpectrometerInfoParams(int Average, int WindowsOfBox, int IntegrationTime, double TECtemperature, bool IsFan, bool IsTEC)
        {
            average = Average;
            windowsOfBox = WindowsOfBox;
            integrationTime = IntegrationTime;
            this.TECtemperature = TECtemperature;
            this.IsFan = IsFan;
            this.IsTEC = IsTEC;
        }

        //平均次数
        public int GetAverage()
        {
            return average;
        }

        public void SetAverage(int Average)
        {
            average = Average;
        }

        //平均窗口数
        public int GetWindowsOfBox()
        {
            return windowsOfBox;
        }

        public void SetWindowsOfBox(int WindowsOfBox)
        {
            windowsOfBox = WindowsOfBox;
        }

        //积分时间
        public int GetIntegrationTime()
        {
            return integrationTime;
        }

        public void SetIntegrationTime(int IntegrationTime)
        {
            integrationTime = IntegrationTime;
        }

        //目标温度
        public double GetTECtemperature()
        {
            return TECtemperature;
        }

        public void SetTECtemperature(double TECtemperature)
        {
            this.TECtemperature = TECtemperature;
        }

        //是否风扇
        public bool GetIsFan()
        {
            return IsFan;
        }

        public void SetIsFan(bool IsFan)
        {
            this.IsFan = IsFan;
        }

        //是否TEC
        public bool GetIsTEC()
        {
            return IsTEC;
        }

        public void SetIsTEC(bool IsTEC)
        {
            this.IsTEC = IsTEC;
        }
    }
}
