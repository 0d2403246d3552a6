/*
 * Holds what describes one plotted series: the spectrometer it came from and its acquisition
 * settings, display properties such as name, state, width and color, and the wavelength, processed
 * count and raw count arrays. It does no computation; values go in through setters and come out
 * through getters. The array and list setters copy their input, while the getters return the
 * stored arrays and list themselves, so a caller changing a returned array changes what this
 * object holds.
 */
using System.Collections.Generic;

namespace SolbeRa.MorphoControl
{
    public class SeriesInfo : ISeriesInfo   
    {
        private string seriesName;

        private string seriesState;

        private string spectrometerName;

        private string serialNumber;

        private int integrationTime;

        private int average;

        private int windowsOfBox;

        /// <summary>
        /// Set both by SetSeriesParaInfo and by SetSeriesIndex.
        /// </summary>
        private int seriesIndex;

        private double[] wavelength;

        private double[] originCounts;

        private double[] counts;

        private string wavelengthRangeStart;

        private string wavelengthRangeEnd;

        /// <summary>
        /// Unit text kept beside the integer integration time; both setters that take a time set
        /// the two together.
        /// </summary>
        private string integrationTimeUnit;

        private int seriesWidth;

        /// <summary>
        /// Color kept as one unsigned 32-bit value; no channel layout is applied here.
        /// </summary>
        private uint seriesColor;

        private bool isAntiStocks;

        private bool isNonlinear;

        /// <summary>
        /// null until SetChromaInfo is first called.
        /// </summary>
        private IList<double> chromaList;

        private string detectMode;

        private string channel;

        private int spectrometerIndex;

        /// <summary>
        /// Series state starts as the text "None"; every other field keeps its default of null, 0
        /// or false until set.
        /// </summary>
        public SeriesInfo() {
            this.seriesState = "None";
        }

        /// <summary>
        /// Sets name, state and index together; each also has its own setter.
        /// </summary>
        public void SetSeriesParaInfo(string sename, string state, int index)
        {
            this.seriesName = sename;
            this.seriesState = state;
            this.seriesIndex = index;
        }

        /// <summary>
        /// Sets all acquisition settings at once; the single-value setters below change one of them
        /// and leave the rest.
        /// </summary>
        public void SetSpectrometerParas(int ave, int bxr, int intTime, string intTimeUnit)
        {
            this.average = ave;
            this.windowsOfBox = bxr;
            this.integrationTime = intTime;
            this.integrationTimeUnit = intTimeUnit;
        }

        public void SetSpectrometerAverage(int ave)
        {
            this.average = ave;
        }

        public void SetSpectrometerBXR(int bxr)
        {
            this.windowsOfBox = bxr;
        }

        public void SetSpectrometerIntegratioTime(int intTime, string intTimeUnit)
        {
            this.integrationTime = intTime;
            this.integrationTimeUnit = intTimeUnit;
        }

        public void SetSpectrometerIndex(int index)
        {
            this.spectrometerIndex = index;
        }

        public void SetSpectrometerInfos(string spename, string sn, string wstart, string wend)
        {
            this.spectrometerName = spename;
            this.serialNumber = sn;
            this.wavelengthRangeStart = wstart;
            this.wavelengthRangeEnd = wend;
        }

        public void SetSeriesName(string s)
        {
            this.seriesName = s;
        }

        public void SetSeriesState(string s)
        {
            this.seriesState = s;
        }

        public string GetSeriesState()
        {
            return this.seriesState;
        }

        public void SetSeriesWidth(int width)
        {
            this.seriesWidth = width;
        }

        public void SetSeriesColor(uint color)
        {
            this.seriesColor = color;
        }

        public void SetSeriesMode(string mode)
        {
            this.detectMode = mode;
        }

        public void SetSeriesChannel(string ch)
        {
            this.channel = ch;
        }

        public void SetIsAntiStocks(bool isAS)
        {
            this.isAntiStocks = isAS;
        }

        public void SetIsNonlinear(bool isN)
        {
            this.isNonlinear = isN;
        }

        /// <summary>
        /// Builds a new list and copies the values in, so later changes to chList are not seen
        /// here. A null chList throws NullReferenceException after the old list has already been
        /// replaced by an empty one.
        /// </summary>
        public void SetChromaInfo(IList<double> chList)
        {
            this.chromaList = new List<double>();
            for (int i = 0, len = chList.Count; i < len; i++)
            {
                this.chromaList.Add(chList[i]);
            }
        }

        public int GetAverage()
        {
            return this.average;
        }

        public int GetWindowsOfBox()
        {
            return this.windowsOfBox;
        }

        public int GetIntegrationTime()
        {
            return this.integrationTime;
        }

        public string GetIntegrationTimeUnit()
        {
            return this.integrationTimeUnit;
        }

        public int GetSpectrometerIndex()
        {
            return this.spectrometerIndex;
        }

        public string GetSpectrometerName()
        {
            return this.spectrometerName;
        }

        public string GetSpectrometerSeiralNumber()
        {
            return this.serialNumber;
        }

        public string GetSeriesName()
        {
            return this.seriesName;
        }

        public void SetSeriesIndex(int index)
        {
            this.seriesIndex = index;
        }

        public int GetSeriesIndex()
        {
            return this.seriesIndex;
        }

        public bool IsNonlinear()
        {
            return this.isNonlinear;
        }

        /// <summary>
        /// Returns the stored list itself, so changes a caller makes to it are kept.
        /// </summary>
        public IList<double> GetChromaInfo()
        {
            return this.chromaList;
        }

        public bool IsAntiStocks()
        {
            return this.isAntiStocks;
        }

        public int GetSeriesWidth()
        {
            return this.seriesWidth;
        }

        public uint GetSeriesColor()
        {
            return this.seriesColor;
        }

        public string GetSeriesMode()
        {
            return this.detectMode;
        }

        public string GetSeriesChannel()
        {
            return this.channel;
        }

        /// <summary>
        /// The length of w sets the size of both copies, so c must have at least as many entries or
        /// IndexOutOfRangeException is thrown. Extra entries in c are dropped: w of 3 and c of 5
        /// keep the first 3 counts.
        /// </summary>
        public void SetXYValues(double[] w, double[] c)
        {
            int length = w.Length;
            this.wavelength = new double[length];
            this.counts = new double[length];
            for (int i = 0; i < length; i++)
            {
                this.wavelength[i] = w[i];
                this.counts[i] = c[i];
            }
        }

        /// <summary>
        /// Replaces only the counts and keeps the stored wavelength array, so the two may differ in
        /// length afterwards.
        /// </summary>
        public void SetYValues(double[] c)
        {
            int length = c.Length;
            this.counts = new double[length];
            for (int i = 0; i < length; i++)
            {
                this.counts[i] = c[i];
            }
        }

        /// <summary>
        /// Raw counts are copied into their own array, kept apart from the processed counts set by
        /// SetXYValues or SetYValues.
        /// </summary>
        public void SetOriginValues(double[] c)
        {
            int length = c.Length;
            this.originCounts = new double[length];
            for (int i = 0; i < length; i++)
            {
                this.originCounts[i] = c[i];
            }
        }

        /// <summary>
        /// Returns the stored array, not a copy.
        /// </summary>
        public double[] GetWavelength()
        {
            return this.wavelength;
        }

        public double[] GetCounts()
        {
            return this.counts;
        }

        public double[] GetOriginCounts()
        {
            return this.originCounts;
        }

        public string GetWavelengthRangeStart()
        {
            return this.wavelengthRangeStart;
        }

        public string GetWavelengthRangeEnd()
        {
            return this.wavelengthRangeEnd;
        }
    }
}
