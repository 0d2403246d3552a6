/*
 * Manages the spectrometers opened through the Wrapper and is the base measurement mode;
 * subclasses override GetSpectrum and GetModeCounts to remove a background. Construction builds
 * three parallel lists keyed by list position: one SpectrometerInfo per device, its serial number,
 * and a raw-counts buffer sized to that device's pixel count. indexList holds the list positions
 * currently selected. The bulk operations (timers, background capture, readiness checks) visit
 * only selected positions, while the per-index getters and setters take a list position directly.
 * RefreshSpectrometers rescans the hardware, rematches devices by serial number and then selects
 * every detected device again.
 */
using System;
using System.Collections.Generic;
using SolbeRa;
namespace SolbeRa.MorphoControl
{
    /// <summary>
    /// 利用迭代原型模式来实现光谱测量需求,这有利于添加反射模式和透射模式
    /// 这个类是一个模板,里面带一个可选的方法，这个方法在不同模式下需要剔除暗背景(光源)
    /// </summary>
    class MeasurementPattern : ISetParams, IMeasurementPattern
    {
        /// <summary>
        /// wrapper,填写光谱仪参数
        /// </summary>
        private Wrapper wrapper;
        /// <summary>
        /// 光谱仪集合
        /// </summary>
        protected IList<ISpectrometerInfo> spectrometerInfoList;
        /// <summary>
        /// 光谱仪
        /// </summary>
        private ISpectrometerInfo spectrometerInfo;
        ///<summary>
        ///硬件上光谱常的总数
        /// </summary>
        private static int countsOfSpectrometers;
        /// <summary>
        /// 光谱数据返回类型
        /// </summary>
        protected double[] result;
        /// <summary>
        /// 表示构造函数类型
        /// </summary>
        protected string type;
        /// <summary>
        /// 软件上光谱仪的总数
        /// </summary>
        private IList<int> indexList;
        /// <summary>
        /// 光谱仪序列号数组
        /// </summary>
        private IList<string> serialNumberList;
        /// <summary>
        /// 原始光谱数据
        /// </summary>
        private IList<double[]> originCounts;

        /// <summary>
        /// 光谱仪索引列表
        /// </summary>
        public IList<int> IndexList
        {
            // Returns the live list, so a caller that adds or removes entries changes which
            // spectrometers the bulk operations visit.
            get
            {
                return indexList;
            }
            set
            {
                // The new list is not checked: every entry must be a valid position in both
                // spectrometerInfoList and originCounts, or the bulk methods throw.
                indexList = value;
            }
        }
        /// <summary>
        /// 原始光谱数据列表
        /// </summary>
        public IList<double[]> OriginCounts
        {
            get
            {
                // The list and its buffers are shared, not copied; SetOriginCounts and the
                // background-capture methods pass these same arrays to the spectrometers.
                return originCounts;
            }
            set
            {
                originCounts = value;
            }
        }
        /// <summary>
        /// Builds the lists without calling OpenAllSpectrometers. It reuses the static device count
        /// left by an earlier construction or refresh, so if no earlier instance set it, the count
        /// is zero and all lists stay empty.
        /// </summary>
        public MeasurementPattern(Wrapper w, bool b)
        {
            // indexList must exist before InitSpectrometerInfoList runs, because that method
            // appends every device position to it.
            wrapper = w; indexList = new List<int>();
            InitSpectrometerInfoList(b);
        }

        /// <summary>
        /// Opens every connected spectrometer through the wrapper and selects all of them.
        /// </summary>
        public MeasurementPattern(Wrapper w)
        {
            wrapper = w;
            indexList = new List<int>();
            InitSpectrometerInfoList();
        }
        /// <summary>
        /// 初始化光谱仪列表
        /// </summary>
        private void InitSpectrometerInfoList()
        {
            serialNumberList = new List<string>();
            spectrometerInfoList = new List<ISpectrometerInfo>();
            // The device count is static, so every instance shares it, and each construction or
            // refresh overwrites it.
            countsOfSpectrometers = wrapper.OpenAllSpectrometers();
            for (int i = 0; i < countsOfSpectrometers; ++i)
            {
                // Each device is wrapped at its own device index, so list position and device
                // index match here; RefreshSpectrometers can later make them differ.
                spectrometerInfo = new SpectrometerInfo(wrapper, i);
                spectrometerInfoList.Add(spectrometerInfo);
                serialNumberList.Add(spectrometerInfo.GetSerialNumber());
                indexList.Add(i);
            }
            originCounts = new List<double[]>();
            // Creates one buffer per device, sized by that device's pixel count; GetOriginCounts
            // and the background-capture methods read these buffers by list position.
            for (int i = 0; i < countsOfSpectrometers; ++i)
            {
                originCounts.Add(new double[wrapper.getNumberOfPixels(i)]);
            }
        }
        /// <summary>
        /// 初始化光谱仪列表 
        /// </summary>
        /// <param name="b"></param>
        private void InitSpectrometerInfoList(bool b)
        {
            serialNumberList = new List<string>();
            spectrometerInfoList = new List<ISpectrometerInfo>();
            // Loops over the count held in the static field, which reflects the last
            // OpenAllSpectrometers call made by any instance.
            for (int i = 0; i < countsOfSpectrometers; ++i)
            {
                spectrometerInfo = new SpectrometerInfo(wrapper, i);
                spectrometerInfoList.Add(spectrometerInfo);
                serialNumberList.Add(spectrometerInfo.GetSerialNumber());
                indexList.Add(i);
            }
            originCounts = new List<double[]>();
            for (int i = 0; i < countsOfSpectrometers; ++i)
            {
                originCounts.Add(new double[wrapper.getNumberOfPixels(i)]);
            }
        }
        /// <summary>
        /// 刷新光谱仪链表,初始化光谱仪链表,刷新光谱仪之后,
        /// </summary>
        public void RefreshSpectrometers()
        {
            // Rescans the hardware; n is the new device count. The old count stays in
            // countsOfSpectrometers until the end, because the matching loop below walks the old
            // lists.
            int n = wrapper.OpenAllSpectrometers();
            IList<string> tempSerialNumberList = new List<string>();
            for (int x = 0; x < n; ++x)
            {
                // Each serial-number read sits between two 100 ms pauses, so refreshing k devices
                // blocks the calling thread for at least 200·k ms, for example 600 ms for three
                // devices.
                System.Threading.Thread.Sleep(100);
                try
                {
                    tempSerialNumberList.Add(wrapper.getSerialNumber(x));
                }
                catch (Exception)
                {
                    // A failed read records an empty serial, which keeps tempSerialNumberList
                    // aligned with device indexes; an old entry whose serial is also empty would
                    // match it.
                    tempSerialNumberList.Add("");
                }
                System.Threading.Thread.Sleep(100);
            }
            IList<int> deleteList = new List<int>();
            // Matches each old entry to a device by serial number. A match moves the
            // SpectrometerInfo to the new device index; a miss marks the list position for
            // removal. IndexOf returns the first hit, so duplicate serials all resolve to the
            // first device that has that serial.
            for (int i = 0; i < countsOfSpectrometers; ++i)
            {
                String serialNumber = serialNumberList[i];
                if (tempSerialNumberList.Contains(serialNumber))
                {
                    int index = tempSerialNumberList.IndexOf(serialNumber);
                    spectrometerInfoList[i].RefreshSpectrometerIndex(index);
                    if (indexList.Contains(i))
                    {
                        int tempIndex = indexList.IndexOf(i);
                        indexList[tempIndex] = index;
                    }
                }
                else
                {
                    deleteList.Add(i);
                }
            }
            // Removes from back to front so that positions still to be removed are not shifted.
            // deleteList is ascending, so removing positions 1 and 3 from five entries deletes 3
            // first, then 1.
            for (int i = deleteList.Count - 1; i > -1; --i)
            {
                spectrometerInfoList.RemoveAt(deleteList[i]);
                serialNumberList.RemoveAt(deleteList[i]);
                if (indexList.Contains(deleteList[i]))
                    indexList.Remove(deleteList[i]);
            }
            // Appends a SpectrometerInfo for each detected serial that is not already known.
            // Example: old serials A, B, C and new devices C, A, D at indexes 0, 1, 2 leave A on
            // device 1, drop B, keep C on device 0 and append D on device 2, giving the list order
            // A, C, D.
            for (int i = 0; i < n; ++i)
            {
                String serialNumber = tempSerialNumberList[i];
                if (!serialNumberList.Contains(serialNumber))
                {
                    spectrometerInfo = new SpectrometerInfo(wrapper, i);
                    spectrometerInfoList.Add(spectrometerInfo);
                    serialNumberList.Add(spectrometerInfo.GetSerialNumber());

                }
            }
            // From here the count and the selection describe the new device set: every position
            // from 0 to n−1 is selected, whatever was selected before.
            countsOfSpectrometers = n;
            indexList.Clear();
            for (int i = 0; i < countsOfSpectrometers; ++i)
            {
                indexList.Add(i);
            }
            // The old raw-count buffers are dropped and new ones are created, so arrays obtained
            // earlier through OriginCounts or GetOriginCounts are no longer the ones this object
            // hands to the spectrometers.
            originCounts = new List<double[]>();
            for (int i = 0; i < countsOfSpectrometers; ++i)
            {
                originCounts.Add(new double[wrapper.getNumberOfPixels(i)]);
            }
        }
        /// <summary>
        /// 光谱仪启动连续扫描功能
        /// </summary>
        public void StartContinueDetect()
        {
            // Starts the timer of each selected spectrometer; unselected spectrometers keep their
            // current state.
            int count = indexList.Count;
            for (int i = 0; i < count; ++i)
                spectrometerInfoList[indexList[i]].StartTimer();
        }

        /// <summary>
        /// 获取指定光谱仪光谱数据状态
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool getSpecOkay(Int32 index)
        {
            // index is a list position, looked up among the selected ones. The result is false
            // when that position is not selected, and if it appears more than once the last match
            // wins.
            bool o = false;
            for (int i = 0; i < indexList.Count; ++i)
            {
                if (indexList[i] == index)
                {
                    o = spectrometerInfoList[indexList[i]].getSpecOkay();
                }
            }
            return o;
        }
        /// <summary>
        /// 设置数据状态为假
        /// </summary>
        /// <param name="index"></param>
        public void setSpecOkayFalse(Int32 index)
        {
            // Clears the flag only when index is currently selected; otherwise nothing happens.
            for (int i = 0; i < indexList.Count; ++i)
            {
                if (indexList[i] == index)
                {
                    spectrometerInfoList[indexList[i]].setSpecOkayFalse();
                }
            }
        }
        /// <summary>
        /// 启动指定光谱仪开始数据扫描
        /// </summary>
        /// <param name="index"></param>
        public void StartContinueDetect(Int32 index)
        {
            int count = indexList.Count;
            for (int i = 0; i < count; ++i)
            {
                // Stops at the first match, so a position listed twice is started once.
                if (indexList[i] == index)
                {
                    spectrometerInfoList[indexList[i]].StartTimer();
                    return;
                }
            }
        }
        /// <summary>
        /// 光谱仪停止连续扫描功能
        /// </summary>
        public void StopContinueDetect()
        {
            int count = indexList.Count;
            for (int i = 0; i < count; ++i)
                spectrometerInfoList[indexList[i]].StopTimer();
        }
        /// <summary>
        ///获取wavelength 
        /// </summary>
        /// <param name="index">WavelengthOfIndex</param>
        /// <returns></returns>
        public double[] GetWavelength(Int32 index)
        {
            // This accessor and the other per-index accessors below index spectrometerInfoList
            // directly and ignore indexList. With the List this class builds, an out-of-range
            // index throws ArgumentOutOfRangeException.
            return spectrometerInfoList[index].GetWavelength();
        }
        /// <summary>
        /// 获取光谱分布,并要求数组元素不受外部影响，这里涉及浅拷贝及深拷贝
        /// </summary>
        /// <param name="index">SpectrumOfIndex</param>
        /// <returns></returns>
        public virtual double[] GetSpectrum(Int32 index)
        {
            // The base mode ignores index and returns whatever array was last stored in result,
            // for example by GetCounts. It returns null if nothing has been stored yet.
            return result;
        }
        /// <summary>
        /// 获取光谱原始计数
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double[] GetCounts(Int32 index)
        {
            // Returns a freshly allocated copy of the spectrometer's spectrum. The copy also
            // becomes result, so a later base-class GetSpectrum returns the same array.
            double[] temp = spectrometerInfoList[index].GetSpectrum();
            Int32 nNumOfPixels = temp.Length;
            result = new double[nNumOfPixels];
            for (int i = 0; i < nNumOfPixels; ++i)
                result[i] = temp[i];
            return result;
        }
        /// <summary>
        /// 设置原始计数,为原始光谱数据传到ChartXlib里请求数据用
        /// </summary>
        public void SetOriginCounts()
        {
            int count = indexList.Count;
            for (int i = 0; i < count; ++i)
                spectrometerInfoList[indexList[i]].SetOriginCounts(originCounts[indexList[i]]);
        }
        /// <summary>
        /// 设置探头暗背景
        /// </summary>
        public bool SetLS()
        {
            // Passes each selected spectrometer's current raw-count buffer as the capture. The
            // method returns true whatever each spectrometer does; SetLightBK and SetSampleBK
            // below follow the same pattern.
            for (int i = 0, l = indexList.Count; i < l; ++i)
                spectrometerInfoList[indexList[i]].SetLS(originCounts[indexList[i]]);
            return true;
        }
        /// <summary>
        /// 设置光源暗背景
        /// </summary>
        public bool SetLightBK()
        {
            for (int i = 0, l = indexList.Count; i < l; ++i)
                spectrometerInfoList[indexList[i]].SetLightBK(originCounts[indexList[i]]);
            return true;
        }

        /// <summary>
        /// 设置背景
        /// </summary>
        public bool SetSampleBK()
        {
            for (int i = 0, l = indexList.Count; i < l; ++i)
                spectrometerInfoList[indexList[i]].SetSampleBK(originCounts[indexList[i]]);
            return true;
        }
        /// <summary>
        /// 设置暗背景
        /// </summary>
        public bool SetLS(Int32 index, double[] counts, int intTime)
        {
            // Unlike the parameterless form, this one applies only to the given list position,
            // selected or not, and returns the spectrometer's own result.
            return spectrometerInfoList[index].SetLS(counts, intTime);
        }
        /// <summary>
        /// 设置光源暗背景
        /// </summary>
        public bool SetLightBK(Int32 index, double[] counts, int lightIntegrationTime)
        {
            return spectrometerInfoList[index].SetLightBK(counts, lightIntegrationTime);
        }
        /// <summary>
        /// 设置样品背景
        /// </summary>
        public bool SetSampleBK(Int32 index, double[] counts, int sampleIntegrationTime)
        {
            return spectrometerInfoList[index].SetSampleBK(counts, sampleIntegrationTime);
        }
        /// <summary>
        ///获取LS背景
        /// </summary>
        /// <returns></returns>
        public double[] GetLS(Int32 index)
        {
            return spectrometerInfoList[index].GetLS();
        }
        /// <summary>
        /// 获取光源积分时间时候光源暗背景
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double[] GetLightBK(Int32 index)
        {
            return spectrometerInfoList[index].GetLightBK();
        }
        /// <summary>
        /// 获取样品积分时间时的样品暗背景BK
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double[] GetSampleBK(Int32 index)
        {
            return spectrometerInfoList[index].GetSampleBK();
        }
        /// <summary>
        /// 清除背景
        /// </summary>
        public void ClearLS(Int32 index)
        {
            spectrometerInfoList[index].ClearLS();
        }
        /// <summary>
        /// 清除光源积分时间暗背景
        /// </summary>
        /// <param name="index"></param>
        public void ClearLightBK(Int32 index)
        {
            spectrometerInfoList[index].ClearLightBK();
        }
        /// <summary>
        /// 清除样品积分时间暗背景
        /// </summary>
        /// <param name="index"></param>
        public void ClearSampleBK(Int32 index)
        {
            spectrometerInfoList[index].ClearSampleBK();
        }
        /// <summary>
        /// 清除背景
        /// </summary>
        public void ClearBK(Int32 index)
        {
            spectrometerInfoList[index].ClearBK();
        }
        /// <summary>
        /// 获取光源积分时间
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetLightIntegrationTime(Int32 index)
        {
            return spectrometerInfoList[index].GetLightIntegrationTime();
        }
        /// <summary>
        /// 获取样品积分时间
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetSampleIntegrationTime(Int32 index)
        {
            return spectrometerInfoList[index].GetSampleIntegrationTime();
        }
        /// <summary>
        /// 检查是否设置背景，设置true，否则false
        /// </summary>
        public bool IsSetLS()
        {
            // Returns true only if every selected spectrometer reports a background. With nothing
            // selected the loop does not run and the result is true; the two checks below follow
            // the same all-or-nothing rule.
            bool b = true;
            int count = indexList.Count;
            for (int i = 0; i < count; ++i)
            {
                bool c = spectrometerInfoList[indexList[i]].IsSetLS();
                if (c == false)
                {
                    b = false;
                    break;
                }
            }
            return b;
        }
        /// <summary>
        /// 检查是否设置光源背景，设置true，否则false
        /// </summary>
        /// <returns></returns>
        public bool IsSetLightBK()
        {
            bool b = true;
            int count = indexList.Count;
            for (int i = 0; i < count; ++i)
            {
                bool c = spectrometerInfoList[indexList[i]].IsSetLightBK();
                if (c == false)
                {
                    b = false;
                    break;
                }
            }
            return b;
        }

        public bool IsSetSampleBK()
        {
            bool b = true;
            int count = indexList.Count;
            for (int i = 0; i < count; ++i)
            {
                bool c = spectrometerInfoList[indexList[i]].IsSetSampleBK();
                if (c == false)
                {
                    b = false;
                    break;
                }
            }
            return b;
        }
        /// <summary>
        /// 获取光谱仪列表
        /// </summary>
        /// <returns></returns>
        public IList<ISpectrometerInfo> GetSpectrometerInfoList()
        {
            // Returns the live list, not a copy, so changes made by the caller affect every
            // index-based call on this object.
            return spectrometerInfoList;
        }
        /// <summary>
        ///设置光谱仪列表
        /// </summary>
        /// <param name="s"></param>
        public void SetSpectrometerInfoList(IList<ISpectrometerInfo> s)
        {
            // Replaces only this list. serialNumberList, indexList and originCounts must still
            // line up with it by position, because RefreshSpectrometers and the bulk methods index
            // them together.
            spectrometerInfoList = s;
        }
        /// <summary>
        /// 为光谱仪列表添加新的光谱仪
        /// </summary>
        /// <param name="spectrometerIndex"></param>
        /// <returns></returns>
        public int AddSpectrometerIndex(int spectrometerIndex)
        {
            // Duplicates are accepted, and a position added twice is visited twice by the bulk
            // methods. The return value is the new selection size, for example 3 after adding to a
            // list of two.
            indexList.Add(spectrometerIndex);
            return indexList.Count;
        }

        public void RemoveSpectrometerIndex(int spectrometerIndex)
        {
            // Stops the timer before deselecting, because StopContinueDetect reaches only selected
            // positions. Remove drops only the first occurrence of the position.
            spectrometerInfoList[spectrometerIndex].StopTimer();
            indexList.Remove(spectrometerIndex);
        }
        /// <summary>
        /// 光谱仪是否有制冷机
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsSupportTEC(Int32 index)
        {
            return spectrometerInfoList[index].IsSupportTEC();
        }
        /// <summary>
        /// 制冷机打开
        /// </summary>
        /// <param name="index"></param>
        public void SetTECON(Int32 index)
        {
            spectrometerInfoList[index].SetTECON();
        }
        /// <summary>
        /// 制冷机关闭
        /// </summary>
        /// <param name="index"></param>
        public void SetTECOFF(Int32 index)
        {
            spectrometerInfoList[index].SetTECOFF();
        }

        /// <summary>
        /// 打开风扇
        /// </summary>
        /// <param name="index"></param>
        public void SetFanON(Int32 index)
        {
            spectrometerInfoList[index].SetFanON();
        }
        /// <summary>
        /// 关闭风机
        /// </summary>
        /// <param name="index"></param>
        public void SetFanOFF(Int32 index)
        {
            spectrometerInfoList[index].SetFanOFF();
        }
        /// <summary>
        /// 检查制冷机状态
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsTECON(Int32 index)
        {
            return spectrometerInfoList[index].IsTECON();
        }
        /// <summary>
        /// 检查风扇状态
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsFanON(Int32 index)
        {
            return spectrometerInfoList[index].IsFanON();
        }
        /// <summary>
        /// 设置制冷机温度
        /// </summary>
        /// <param name="index"></param>
        /// <param name="temperature"></param>
        public void SetTECTemperature(Int32 index, double temperature)
        {
            spectrometerInfoList[index].SetTECTemperature(temperature);
        }
        /// <summary>
        /// 读取制冷机温度
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double ReadTECTemperature(Int32 index)
        {
            return spectrometerInfoList[index].ReadTECTemperature();
        }
        /// <summary>
        /// 获取制冷机温度
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetTECTemperature(Int32 index)
        {
            return spectrometerInfoList[index].GetTECTemperature();
        }
        /// <summary>
        /// 获取测量模式类型,默认空字符串,这个方法为了测量模式的克隆
        /// </summary>
        /// <returns></returns>
        public string GetMeasurementPatternType()
        {
            // The base class never assigns type, so it is null here; WithoutBKMeasurementPattern
            // sets it in its constructors.
            return type;
        }
        /// <summary>
        /// 填写光谱仪参数
        /// </summary>
        /// <param name="ave"></param>
        /// <param name="bxr"></param>
        /// <param name="intTime"></param>
        public void SetParams(int index, int ave, int bxr, int intTime)
        {
            // Forwards all three acquisition settings in one call to the spectrometer at this list
            // position.
            spectrometerInfoList[index].SetParams(ave, bxr, intTime);
        }
        /// <summary>
        /// 设置存储光谱个数，大于等于1
        /// </summary>
        /// <param name="ave"></param>
        public void SetAverage(int index, int ave)
        {
            spectrometerInfoList[index].SetAverage(ave);
        }
        /// <summary>
        /// 设置平滑窗口尺寸
        /// </summary>
        /// <param name="bxr"></param>
	    public void SetWindowsOfBox(int index, int bxr)
        {
            spectrometerInfoList[index].SetWindowsOfBox(bxr);
        }
        /// <summary>
        /// 设置积分时间
        /// </summary>
        /// <param name="intTime"></param>
        public void SetIntegrationTime(int index, int intTime)
        {
            spectrometerInfoList[index].SetIntegrationTime(intTime);
        }
        /// <summary>
        /// 获取存储光谱个数
        /// </summary>
        /// <returns></returns>
        public int GetAverage(int index)
        {
            return spectrometerInfoList[index].GetAverage();
        }
        /// <summary>
        /// 获取平滑窗口大小
        /// </summary>
        /// <returns></returns>
        public int GetWindowsOfBox(int index)
        {
            return spectrometerInfoList[index].GetWindowsOfBox();
        }
        /// <summary>
        /// 获取积分时间
        /// </summary>
        /// <returns></returns>
        public int GetIntegrationTime(int index)
        {
            return spectrometerInfoList[index].GetIntegrationTime();
        }

        public int GetMinimumIntegrationTime(int index)
        {
            return spectrometerInfoList[index].GetMinimumIntegrationTime();
        }
        /// <summary>
        /// 返回光谱数据波长范围起始
        /// </summary>
        /// <returns></returns>
        public string GetWavelengthStart(int index)
        {
            return spectrometerInfoList[index].GetWavelengthStart();
        }
        /// <summary>
        /// 返回光谱数据波长范围
        /// </summary>
        /// <returns></returns>
        public string GetWavelengthEnd(int index)
        {
            return spectrometerInfoList[index].GetWavelengthEnd();
        }
        /// <summary>
        /// 返回光谱仪的序列号
        /// </summary>
        /// <returns></returns>
        public string GetSerialNumber(int index)
        {
            return spectrometerInfoList[index].GetSerialNumber();
        }
        /// <summary>
        /// 返回光谱仪的名称
        /// </summary>
        /// <returns></returns>
        public string GetSpectrometerName(int index)
        {
            return spectrometerInfoList[index].GetSpectrometerName();
        }
        /// <summary>
        /// 设置光辐射校正系数
        /// </summary>
        /// <param name="fn"></param>
        /// <returns></returns>
        public bool SetIrradianceCoefficient(int index, string fn)
        {
            return spectrometerInfoList[index].SetIrradianceCoefficient(fn);
        }
        /// <summary>
        /// 设置是否非线性校正
        /// </summary>
        /// <param name="active"></param>
        public void SetNonlinearityCorrection(int index, bool active)
        {
            spectrometerInfoList[index].SetNonlinearityState(active);
        }
        /// <summary>
        /// 获取光辐射校正文件名字
        /// </summary>
        /// <returns></returns>
        public IList<string> GetIrradianceFilename(int index)
        {
            return spectrometerInfoList[index].GetIrradianceFilename();
        }
        /// <summary>
        /// 获取非线性校正状态
        /// </summary>
        /// <returns></returns>
        public bool GetNonlinearityState(int index)
        {
            return spectrometerInfoList[index].GetNonlinearityState();
        }
        /// <summary>
        /// 获取原始记数数据
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double[] GetOriginCounts(int index)
        {
            // Reads by list position and returns the stored array itself;
            // WithoutBKMeasurementPattern.GetSpectrum replaces that array on every call.
            return originCounts[index];
        }
        /// <summary>
        /// 获取非线性校正系数
        /// </summary>
        /// <param name="index"></param>
        /// <param name="counts"></param>
        /// <param name="bk"></param>
        /// <returns></returns>
        protected double[] GetNonlinearityCoefficients(int index, double[] counts, double[] bk)
        {
            // Builds one divisor per pixel from the spectrometer's correction coefficients,
            // evaluated on the dark-subtracted counts; bk must be at least as long as counts.
            int length = counts.Length;
            double[] Linearity = new double[length];
            double[] linearity = spectrometerInfoList[index].GetNonLinearityCorrection();
            // A zero constant term means there are no usable coefficients. Correction is switched
            // off for that spectrometer and every divisor is 1, so dividing by it leaves the
            // values unchanged.
            if (linearity[0].Equals(0d))
            {
                spectrometerInfoList[index].SetNonlinearityState(false);
                for (int i = 0; i < length; ++i)
                {
                    Linearity[i] = 1;
                }
            }
            else
            {
                for (int i = 0; i < length; ++i)
                {
                    // Evaluates c0 + c1·x + … + c7·x^7 with x = counts − bk, so at least eight
                    // coefficients are needed. Example: with c0 = 1, c1 = 0.0001 and the rest 0,
                    // counts of 1100 and bk of 100 give x = 1000 and a divisor of 1.1.
                    Linearity[i] = linearity[0] + (linearity[1] * (counts[i] - bk[i])) + (linearity[2] * Math.Pow((counts[i] - bk[i]), 2)) + (linearity[3] * Math.Pow((counts[i] - bk[i]), 3))
                        + (linearity[4] * Math.Pow((counts[i] - bk[i]), 4)) + (linearity[5] * Math.Pow((counts[i] - bk[i]), 5)) + (linearity[6] * Math.Pow((counts[i] - bk[i]), 6)) + linearity[7] * Math.Pow(counts[i] - bk[i], 7);
                }
            }
            return Linearity;
        }
        /// <summary>
        /// 设置触发方式
        /// </summary>
        /// <param name="index"></param>
        /// <param name="triggerMode"></param>
        public void SetTriggerMode(int index, TriggerControlMode triggerMode)
        {
            spectrometerInfoList[index].SetTriggerMode(triggerMode);
        }
        /// <summary>
        /// 获取触发方式
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public TriggerControlMode GetTriggerMode(int index)
        {
            return spectrometerInfoList[index].GetTriggerMode();
        }
        /// <summary>
        /// 虚方法，为了实现暗背景切换
        /// </summary>
        /// <param name="counts"></param>
        /// <param name="integrationTime"></param>
        /// <returns></returns>
        public virtual double[] GetModeCounts(int index, double[] counts, int integrationTime)
        {
            // The base mode applies no correction: it ignores index and integrationTime and
            // returns the caller's own array, not a copy.
            return counts;
        }
    }
}
