/*
 * Keeps one shared table that maps serial numbers to per-device info for each spectrometer the
 * driver wrapper opens. Get and set calls are passed to the wrapper using the device's index.
 * Construction opens all devices, fills the table and subscribes to the wrapper's attach and
 * remove events. On each such event the table is cleared and rebuilt, saved settings are
 * re-applied from the self-checking store, and this class's own event is raised only if the device
 * count changed. Each SpectrometerInfo writes its settings through to that store, so they survive
 * a rebuild.
 */
using SolbeRa;
using ElviTro.SpectrometerController;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace ElviTro
{
    /// <summary>
    /// 与光谱仪相关的方法放在这里面，作为一个类
    /// </summary>
    public class SpectrometerTableController : Hashtable
    {
        /**
         * spectrometerListController类变量用于静态加载，确保每次调用 Load_SpectrometerListController() 方法返回的都是同一个实例对象。
         * 如果实例已经创建，它将直接返回这个实例；如果没有创建，它会创建一个新的实例，并返回它。
        */
        private static SpectrometerTableController spectrometerListController;

        //TableController不知道服务端的情况，为了通知服务端，以及其他组类，增加额外的接口
        public delegate void SpectrometerTableAttached(object sender, EventArgs e);
        /// <summary>
        /// Both delegates have the EventHandler shape; the handlers pass on the wrapper's sender
        /// and EventArgs unchanged.
        /// </summary>
        public delegate void SpectrometerTableRemoved(object sender, EventArgs e);

        /**
         * 连接光谱仪，光谱仪数发生变化时，通知服务端,文件切换 ref：SpectrumServiceModel
         */
        public event SpectrometerTableAttached spectrometerTableAttached;
        /**
         * 断开光谱仪，光谱仪数发生变化时，通知服务端,文件切换 ref：SpectrumServiceModel
         */
        public event SpectrometerTableRemoved spectrometerTableRemoved;

        /**
         * SpectrometerNum类变量用于支持判断插拔后光谱仪个数是否和插拔之前一致
        */
        private int SpectrometerNum;

        /**
         * 私有构造函数，确保这个类无法从外部实例化。这是单例模式中常用的做法。
         * 由于构造函数是私有的，所以只能通过类内部的公共静态方法来获取这个类的实例。
        */
        private SpectrometerTableController()
        {
            // OpenAllSpectrometers returns how many devices were opened; indices 0 up to that
            // count minus 1 are then queried one by one.
            int NumOfOpenSpectrometers = Wrapper.Load_Wrapper().OpenAllSpectrometers();

            for (int i = 0; i < NumOfOpenSpectrometers; i++)
            {
                SpectrometerInfo spectrometerInfo = new SpectrometerInfo(i);
                // Hashtable.Add throws ArgumentException if two devices report the same serial
                // number, which would stop construction.
                Add(spectrometerInfo.serialNumber, spectrometerInfo);
            }

            //记录有多少光谱仪
            SpectrometerNum = NumOfOpenSpectrometers;
            // From here on, each attach or remove reported by the wrapper rebuilds this table.
            Wrapper.Load_Wrapper().AttachedChanged += SpectrometerTableController_AttachedChanged;
            Wrapper.Load_Wrapper().RemovedChanged += SpectrometerTableController_RemovedChanged;
        }

        /**
         * 静态加载函数
        */
        public static SpectrometerTableController Load_SpectrometerListController() 
        {
            /**
             * 确保了无论何时何地调用Load_SpectrometerListController方法，都只会创建一个SpectrometerListController的实例。
             * 这种模式很适合用在需要集中管理资源或配置的场景，例如数据库连接池、日志系统或配置管理。
            */
            if (null == spectrometerListController)
            {
                // The first call runs the private constructor, which opens the hardware; later
                // calls return that instance without opening again.
                spectrometerListController = new SpectrometerTableController();
            }
            return spectrometerListController;
        }

        /**
         * 更新光谱仪列表状态
        */
        private int LoadSpectrometer()
        {
            /**
             * 在SpectrometerTableController_AttachedChanged和SpectrometerTableController_RemovedChanged中，
             * 如果当前表列出的光谱仪情况：与实际连接的光谱仪数量不匹配，则需要重新赋值连接光谱仪的情况
            */
            int NumOfOpenSpectrometers = Wrapper.Load_Wrapper().OpenAllSpectrometers();

            // Add does not replace existing keys, so callers must Clear first, as both event
            // handlers do.
            for (int i = 0; i < NumOfOpenSpectrometers; i++)
            {
                // Each new SpectrometerInfo reads the device data again and, on TEC-capable
                // devices, switches fan and TEC on at -20 °C;
                // ResetSpectrometerParamsAfterAttachedOrRemoved restores the saved settings
                // afterwards.
                SpectrometerInfo spectrometerInfo = new SpectrometerInfo(i);
                Add(spectrometerInfo.serialNumber, spectrometerInfo);
            }

            return NumOfOpenSpectrometers; //返回当前连接光谱仪的数量
        }

        /**
         * 更新光谱仪列表状态,插入光谱仪后刷新SpectrometerTable
        */
        private void SpectrometerTableController_AttachedChanged(object sender, EventArgs e)
        {
            // Clearing first lets LoadSpectrometer add devices whose serial numbers were already
            // present, with no duplicate-key exception.
            Clear();

            //记录连接光谱仪总数，若总数发生变化则通知lable光谱仪状态发生发生变化
            int thisSpectrometerNumber = LoadSpectrometer();

            // This runs after the rebuild so the restored settings reach the new entries and their
            // current device indices.
            ResetSpectrometerParamsAfterAttachedOrRemoved();

            // Only a change in count raises the event; swapping one device for another keeps the
            // count, so the table is rebuilt without notice.
            if (thisSpectrometerNumber != SpectrometerNum)
            {
                SpectrometerNum = thisSpectrometerNumber;
                // Nothing is raised if no listener has subscribed to the event.
                spectrometerTableAttached?.Invoke(sender, e); //连接光谱仪，光谱仪数发生变化时，通知服务端,文件切换 SpectrometerTableController_AttachedChanged
            }
        }

        /**
         * 更新光谱仪列表状态,断开光谱仪后刷新SpectrometerTable
        */
        private void SpectrometerTableController_RemovedChanged(object sender, EventArgs e)
        {
            // Same rebuild sequence as the attach handler; only the raised event differs.
            Clear();

            ////记录连接光谱仪总数，若总数发生变化则通知lable光谱仪状态发生发生变化
            int thisSpectrometerNumber = LoadSpectrometer();

            ResetSpectrometerParamsAfterAttachedOrRemoved();

            // Example: with 2 devices, unplugging one makes the reload return 1, so
            // SpectrometerNum becomes 1 and spectrometerTableRemoved is raised; a remove that
            // leaves the count at 2 raises nothing.
            if (thisSpectrometerNumber != SpectrometerNum)
            {
                SpectrometerNum = thisSpectrometerNumber;
                // This is also skipped if there are no subscribers.
                spectrometerTableRemoved?.Invoke(sender, e); //断开光谱仪，光谱仪数发生变化时，通知服务端,文件切换 SpectrometerTableController_AttachedChanged
            }
        }


        /**
         * 光谱仪插入或者断开后的列表刷新
        */
        private void ResetSpectrometerParamsAfterAttachedOrRemoved()
        {
            // Goes through the serial numbers now in the table; each one has a saved entry because
            // the SpectrometerInfo constructor adds one when it is missing, so the indexer lookup
            // finds it.
            foreach (string name in Keys)
            {
                SpectrometerInfoParams spectrometerInfoParams = SpectrometerSelfChecking.Load_SpectrometerSelfChecking()[name];
                // SetSpectrometerParams sends only values that differ from the new entry's
                // defaults (average 1, box 0, integration 100), so saved settings equal to those
                // defaults cause no driver call.
                SetSpectrometerParams(name, spectrometerInfoParams.GetAverage(), spectrometerInfoParams.GetWindowsOfBox(), spectrometerInfoParams.GetIntegrationTime());
                SetSpectrometerTECTemperature(name, spectrometerInfoParams.GetTECtemperature());
                // Blocks the calling thread for 300 ms per device between setting the target
                // temperature and switching fan and TEC.
                System.Threading.Thread.Sleep(300);
                // Restoring false switches the fan off even though the constructor just switched
                // it on; the fan calls reach the driver only on TEC-capable devices.
                if (spectrometerInfoParams.GetIsFan()) { SetSpectrometerFanON(name); } else { SetSpectrometerFanOFF(name); }
                if (spectrometerInfoParams.GetIsTEC()) { SetSpectrometerTECON(name); } else { SetSpectrometerTECOFF(name); }
            }
        }

        /******************************SpectrometerList的方法**************************************************/


        /**
         * 获取谱仪像素数
         */
        public int GetSpectrometerNumberOfPixels(string SerialNumber)
        {
            // Each getter casts the table entry; an unknown serial number gets null from the
            // Hashtable indexer and then a NullReferenceException here.
            return ((SpectrometerInfo)this[SerialNumber]).numberOfPixels;
        }

        /**
         * 获取光谱仪名字
         */
        public string GetSpectrometerName(string SerialNumber)
        {
            return ((SpectrometerInfo)this[SerialNumber]).spectrometerName;
        }

        /**
         * 获取光谱仪序列号
         */
        public string GetSpectrometerVersion(string SerialNumber)
        {
            // Returns the serial number field, which is the same value used as the table key.
            return ((SpectrometerInfo)this[SerialNumber]).serialNumber;
        }

        /**
         * 获取光谱仪平均次数
         */
        public int GetSpectrometerAverage(string SerialNumber)
        {
            return ((SpectrometerInfo)this[SerialNumber]).average;
        }

        /**
         * 获取光谱仪平均窗口数
         */
        public int GetSpectrometerWindowsOfBox(string SerialNumber)
        {
            return ((SpectrometerInfo)this[SerialNumber]).windowsOfBox;
        }

        /**
         * 获取积分时间
         */
        public int GetSpectrometerIntegrationTime(string SerialNumber)
        {
            return ((SpectrometerInfo)this[SerialNumber]).integrationTime;
        }

        /**
         * 获取波长范围的起点
         */
        public string GetSpectrometerWaveRangeStart(string SerialNumber)
        {
            // The range ends are strings formatted at construction from the first and last
            // wavelength.
            return ((SpectrometerInfo)this[SerialNumber]).waveRangeStart;
        }

        /**
         * 获取波长范围的结束
         */
        public string GetSpectrometerWaveRangeEnd(string SerialNumber)
        {
            return ((SpectrometerInfo)this[SerialNumber]).waveRangeEnd;
        }


        /**
         * 获取是否支持温度控制
         */
        public bool GetSpectrometerIsSupportTEC(string SerialNumber)
        {
            return ((SpectrometerInfo)this[SerialNumber]).isSupportTEC;
        }

        /**
         * 获取是否打开温度控制
         */
        public bool GetSpectrometerTEC(string SerialNumber)
        {
            // Reports the cached flag, not a value read from the device.
            return ((SpectrometerInfo)this[SerialNumber]).isTEC;
        }


        /**
         * 获取是否打开风扇
         */
        public bool GetSpectrometerFan(string SerialNumber)
        {
            return ((SpectrometerInfo)this[SerialNumber]).isFan;
        }

        /**
         * 打开温度控制
         */
        public void SetSpectrometerTECON(string SerialNumber)
        {
            // Does nothing on devices without TEC support; otherwise the cache is updated before
            // the driver call, and the cached setter also updates the saved settings.
            if (GetSpectrometerIsSupportTEC(SerialNumber))
            {
                ((SpectrometerInfo)this[SerialNumber]).isTEC = true;
                Wrapper.Load_Wrapper().setTECOn(((SpectrometerInfo)this[SerialNumber]).index);
            }
        }

        /**
         * 关闭温度控制
         */
        public void SetSpectrometerTECOFF(string SerialNumber)
        {
            if (GetSpectrometerIsSupportTEC(SerialNumber))
            {
                ((SpectrometerInfo)this[SerialNumber]).isTEC = false;
                Wrapper.Load_Wrapper().setTECOff(((SpectrometerInfo)this[SerialNumber]).index);
            }
        }

        /**
         * 打开风扇
         */
        public void SetSpectrometerFanON(string SerialNumber)
        {
            // The fan is also gated on TEC support, so a device without TEC never has its fan
            // switched.
            if (GetSpectrometerIsSupportTEC(SerialNumber))
            {
                ((SpectrometerInfo)this[SerialNumber]).isFan = true;
                Wrapper.Load_Wrapper().setFanOn(((SpectrometerInfo)this[SerialNumber]).index);
            }
        }

        /**
         * 关闭风扇
         */
        public void SetSpectrometerFanOFF(string SerialNumber)
        {
            if (GetSpectrometerIsSupportTEC(SerialNumber))
            {
                ((SpectrometerInfo)this[SerialNumber]).isFan = false;
                Wrapper.Load_Wrapper().setFanOff(((SpectrometerInfo)this[SerialNumber]).index);
            }
        }

        /**
         * 设置目标温度
         */
        public void SetSpectrometerTECTemperature(string SerialNumber, double temperature)
        {
            // The target is cached and saved, then sent as the detector set point in degrees
            // Celsius; it is not range-checked here.
            if (GetSpectrometerIsSupportTEC(SerialNumber))
            {
                ((SpectrometerInfo)this[SerialNumber]).TECtemperature = temperature;
                Wrapper.Load_Wrapper().setDetectorSetPointCelsius(((SpectrometerInfo)this[SerialNumber]).index, temperature);
            }
        }

        /**
         * 获取TEC温度
         */
        public double GetSpectrometerTECTemperature(string SerialNumber)
        {
            // Returns the cached target set point; ReadSpectrometerTECTemperature below queries
            // the device instead.
            return ((SpectrometerInfo)this[SerialNumber]).TECtemperature;
        }

        /**
         * 读取TEC温度
         */
        public double ReadSpectrometerTECTemperature(string SerialNumber)
        {
            // Asks the wrapper for the device's thermoelectric reading, by index, on each call.
            return Wrapper.Load_Wrapper().getFeatureControllerThermoElectric(((SpectrometerInfo)this[SerialNumber]).index);
        }

        /**
         * 设置光谱仪平均
         */
        public void SetSpectrometerParams(string SerialNumber, int Average = -1, int WindowsOfBox = -1, int IntegrationTime = -1)
        {
            // -1 means leave unchanged, and a value equal to the cache is skipped too. Example:
            // with average cached at 1, a call with 4 sends setScansToAverage(index, 4); a second
            // call with 4 sends nothing.
            if (-1 != Average && ((SpectrometerInfo)this[SerialNumber]).average != Average)
            {
                ((SpectrometerInfo)this[SerialNumber]).average = Average;
                Wrapper.Load_Wrapper().setScansToAverage(((SpectrometerInfo)this[SerialNumber]).index, Average);
            }

            if (-1 != WindowsOfBox && ((SpectrometerInfo)this[SerialNumber]).windowsOfBox != WindowsOfBox)
            {
                ((SpectrometerInfo)this[SerialNumber]).windowsOfBox = WindowsOfBox;
                Wrapper.Load_Wrapper().setBoxcarWidth(((SpectrometerInfo)this[SerialNumber]).index, WindowsOfBox);
            }

            if (-1 != IntegrationTime && ((SpectrometerInfo)this[SerialNumber]).integrationTime != IntegrationTime)
            {
                ((SpectrometerInfo)this[SerialNumber]).integrationTime = IntegrationTime;
                Wrapper.Load_Wrapper().setIntegrationTime(((SpectrometerInfo)this[SerialNumber]).index, IntegrationTime);
            }
        }

        /**
         * 获取光谱仪波长
         */
        public double[] GetSpectrometerWavelengths(string SerialNumber)
        {
            // Returns the array read at construction; callers share it, so writing to it changes
            // the cached wavelengths.
            return ((SpectrometerInfo)this[SerialNumber]).wavelengths;
        }


        /**
         * 获取出射光谱的一系列光强
         */
        public double[] GetSpectrometerCounts(string SerialNumber)
        {
            // Reads a new spectrum from the driver on each call.
            return Wrapper.Load_Wrapper().getSpectrum(((SpectrometerInfo)this[SerialNumber]).index);
        }

        /**
         * 光谱仪信息类
         */
        private sealed class SpectrometerInfo
        {
            /// <summary>
            /// Backing fields for the cached settings; the public properties write through to the
            /// saved entry for this serial number.
            /// </summary>
            private int Average;
            private int WindowsOfBox;
            private int IntegrationTime;
            private double TECTemperature;
            private bool IsFan;
            private bool IsTEC;

            /// <summary>
            /// The driver index used for every wrapper call; on each rebuild it is assigned again
            /// from the loop counter.
            /// </summary>
            public int index { get; set; }
            public int numberOfPixels { get; set; }
            public string spectrometerName { get; set; }
            public string serialNumber { get; set; }
            public string version { get; set; }

            public double[] wavelengths { get; set; }


            /// <summary>
            /// Queries the driver for each value by index; the wavelength array must hold at least
            /// numberOfPixels entries, or reading the range end throws.
            /// </summary>
            public SpectrometerInfo(int Index)
            {
                //GetIndex
                index = Index;

                //GetNumberOfPixels
                numberOfPixels = Wrapper.Load_Wrapper().getNumberOfPixels(index);

                spectrometerName = Wrapper.Load_Wrapper().getName(index);

                //GetSerialNumber
                serialNumber = Wrapper.Load_Wrapper().getSerialNumber(index);

                // version is filled from getSerialNumber, the same call used for serialNumber.
                version = Wrapper.Load_Wrapper().getSerialNumber(index); 

                //初始化平均次数
                Average = 1;

                //初始化平均窗口数
                WindowsOfBox = 0;

                //初始化积分时间
                IntegrationTime = 100;

                //GetWavelengths
                wavelengths = Wrapper.Load_Wrapper().getWavelengths(index);

                //acquire the beginning
                waveRangeStart = wavelengths[0].ToString();

                //acquire the end
                waveRangeEnd = wavelengths[numberOfPixels - 1].ToString();

                //初始化温度控制
                isSupportTEC = Wrapper.Load_Wrapper().isTECControl(index);
                // The default target of -20 °C is set for every device but is sent to the driver
                // only when TEC is supported.
                TECTemperature = -20.0; //初始化目标温度
                if (isSupportTEC)
                {
                    //初始化风扇
                    IsFan = true;
                    IsTEC = true;
                    // On TEC-capable devices, fan and TEC are switched on and the set point is
                    // sent on every construction, including each rebuild.
                    Wrapper.Load_Wrapper().setFanOn(index);
                    Wrapper.Load_Wrapper().setTECOn(index);
                    Wrapper.Load_Wrapper().setDetectorSetPointCelsius(index, TECTemperature);
                }


                // Save the info of SpectrometerInfo to SpectrometerSelfChecking
                IEnumerable<string> keys = SpectrometerSelfChecking.Load_SpectrometerSelfChecking().Keys.Where(a => a == serialNumber);
                // If this serial number already has saved settings, they are kept and these
                // defaults are not stored.
                if (!(keys.Count()).Equals(0))
                {
                    //SpectrometerInfo 已经保存过
                    return;
                }
                else
                {
                    // First time this serial number is seen: the starting values become its saved
                    // settings.
                    SpectrometerInfoParams spectrometerInfoParams = new SpectrometerInfoParams(Average, WindowsOfBox, IntegrationTime, TECTemperature, IsTEC, IsTEC);
                    SpectrometerSelfChecking.Load_SpectrometerSelfChecking().Add(serialNumber, spectrometerInfoParams);
                }
            }

            /// <summary>
            /// Setting the property updates the cache first. If saved settings exist for this
            /// serial number, the same value is then pushed into them. The other write-through
            /// properties below follow the same pattern.
            /// </summary>
            public int average
            {
                get
                {
                    return Average;
                }

                set
                {
                    Average = value;
                    IEnumerable<string> keys = SpectrometerSelfChecking.Load_SpectrometerSelfChecking().Keys.Where(a => a == serialNumber);
                    if (!(keys.Count()).Equals(0))
                    {
                        SetSpectrometerAverage_Delegate res = SpectrometerSelfChecking.Load_SpectrometerSelfChecking()[serialNumber].SetAverage;
                        res.Invoke(value);
                    }
                }
            }

            //平均窗口数
            public int windowsOfBox
            {
                get
                {
                    return WindowsOfBox;
                }

                set
                {
                    WindowsOfBox = value;
                    IEnumerable<string> keys = SpectrometerSelfChecking.Load_SpectrometerSelfChecking().Keys.Where(a => a == serialNumber);
                    if (!(keys.Count()).Equals(0))
                    {
                        SetSpectrometerWindowsOfBox_Delegate res = SpectrometerSelfChecking.Load_SpectrometerSelfChecking()[serialNumber].SetWindowsOfBox;
                        res.Invoke(value);
                    }
                }
            }

            //积分时间不重置
            public int integrationTime
            {
                get
                {
                    return IntegrationTime;
                }

                set
                {
                    IntegrationTime = value;
                    IEnumerable<string> keys = SpectrometerSelfChecking.Load_SpectrometerSelfChecking().Keys.Where(a => a == serialNumber);
                    if (!(keys.Count()).Equals(0))
                    {
                        SetSpectrometerIntegrationTime_Delegate res = SpectrometerSelfChecking.Load_SpectrometerSelfChecking()[serialNumber].SetIntegrationTime;
                        res.Invoke(value);
                    }
                }
            }

            /// <summary>
            /// Plain properties with no write-through; the constructor sets them once.
            /// </summary>
            public string waveRangeStart { get; set; }
            public string waveRangeEnd { get; set; }


            // 光谱仪是否支持TEC
            public bool isSupportTEC { get; set; }

            public double TECtemperature
            {
                get
                {
                    return TECTemperature;
                }

                set
                {
                    TECTemperature = value;
                    IEnumerable<string> keys = SpectrometerSelfChecking.Load_SpectrometerSelfChecking().Keys.Where(a => a == serialNumber);
                    if (!(keys.Count()).Equals(0))
                    {
                        SetSpectrometerTECtemperature_Delegate res = SpectrometerSelfChecking.Load_SpectrometerSelfChecking()[serialNumber].SetTECtemperature;
                        res.Invoke(value);
                    }
                }
            }

            //启动风扇
            public bool isFan
            {
                get
                {
                    return IsFan;
                }

                set
                {
                    IsFan = value;
                    IEnumerable<string> keys = SpectrometerSelfChecking.Load_SpectrometerSelfChecking().Keys.Where(a => a == serialNumber);
                    if (!(keys.Count()).Equals(0))
                    {
                        SetSpectrometerIsFan res = SpectrometerSelfChecking.Load_SpectrometerSelfChecking()[serialNumber].SetIsFan;
                        res.Invoke(value);
                    }
                }
            }

            //开启TEC
            public bool isTEC
            {
                get
                {
                    return IsTEC;
                }

                set
                {
                    IsTEC = value;
                    IEnumerable<string> keys = SpectrometerSelfChecking.Load_SpectrometerSelfChecking().Keys.Where(a => a == serialNumber);
                    if (!(keys.Count()).Equals(0))
                    {
                        SetSpectrometerIsTEC res = SpectrometerSelfChecking.Load_SpectrometerSelfChecking()[serialNumber].SetIsTEC;
                        res.Invoke(value);
                    }
                }
            }
        }
    }
}
