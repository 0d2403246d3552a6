/*
 * Writes measured series to files and reads them back, in two ways. SaveAsXML and Open hand the
 * work to an XML controller picked by view state, and keep it in a field. The TXT, CSV and Export
 * paths all work the same way. They copy the caller's series into the shared seriesInfoList, then
 * drain it one spectrometer at a time. On each pass they pull out every series with the first
 * remaining serial number and split off the LightBK, SampleBK, AllBK and LightSource states as
 * background columns. They then write one file per serial number, with a header row and then one
 * row per wavelength. The list is empty again once an export returns normally.
 */
#define ArrayCount
#define SaveSpectrumData
#define SaveSeriesName
#define DataAfterDecimalPoint
#define Bracket
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Schema;

#region 儲存資料的格式
/// <summary>
/// 檔案管理
/// 輸出: SolbeRa ==> O.txt
/// Matlab, Excel, Signal, Origin, Canvas_Draw 
/// </summary>
#endregion
namespace SolbeRa.MorphoControl
{
    /// <summary>
    /// 此類別為檔案管理
    /// 執行 檔案的儲存與開啟 的動作
    /// </summary>
    public class FileManager : IFileManager
    {
        #region Constructor
        /// <summary>
        /// 此建構子，做變數的初始化
        /// </summary>
        public FileManager()
        {
            // This list is made once and reused by every export as a work queue. Each export
            // appends to it and removes items as they are written. If a write throws partway, the
            // items not yet removed stay here and are written by the next export call.
            seriesInfoList = new List<ISeriesInfo>();
        }
        #endregion

        private const String COMMA = ",";

        #region **** Save As XML *****
        /// <summary>
        /// 此函式為根據 model 的 View State 將資料儲存為 "XML".
        /// </summary>
        /// <param name="viewState">
        /// 由於model 欲儲存為XML檔的資料型態，
        /// 目前共有4種，分別以 ViewState 列舉物件內集中儲存。
        /// </param>
        /// <param name="fileName">欲儲存的檔名</param>
        /// <param name="seriesInfoLi">儲存序列資訊</param>
        /// <param name="chartList">儲存圖表資訊</param>
        public void SaveAsXML(ViewState viewState,
                                String fileName,
                                IList<ISeriesInfo> seriesInfoLi, 
                                IList<IList<String>> chartList)
        {
            // Each view state has its writer. Any other value returns without creating a file.
            switch (viewState)
            {
                // Each case replaces the shared xmlController, so a later Open or SaveAsXML
                // discards this writer.
                case ViewState.spectrum:
                    xmlController = new SpectrumXMLController();
                    break;
                case ViewState.raman:
                    xmlController = new RamanXMLController();
                    break;
                case ViewState.chroma:
                    xmlController = new ChromaXMLController();
                    break;
                case ViewState.sequence:
                    xmlController = new SequenceXMLController();
                    break;
                default:
                    return;
            }
            // Hands the file name, the series and the chart lists to whichever controller the
            // switch chose.
            xmlController.WriteToXML(fileName, seriesInfoLi, chartList);            
        }
        #endregion

        #region ***** Open *****
        /// <summary>
        /// 此函式為根據 model 的 View State 讀取資料.
        /// </summary>
        /// <param name="fileName">欲讀取的檔名</param>
        /// <param name="seriesInfoLi">儲存序列資訊</param>
        public ViewState Open(String fileName, ref IList<ISeriesInfo> seriesInfoLi)
        {
          
                // Reading always uses the base XMLController, whatever controller was used to
                // save. The returned ViewState comes from ReadXML. Because seriesInfoLi is passed
                // by ref, ReadXML may replace the caller's list reference and not only its
                // contents.
                xmlController = new XMLController();
                return xmlController.ReadXML(fileName, ref seriesInfoLi);          
        }
        #endregion

        #region *****Save As Txt(generic form)******
        /// <summary>
        /// fileName is treated as a folder, not a file path. One .txt file is written per
        /// spectrometer serial number, named serial_yyyyMMddHHmmss.txt. When time is given, it must
        /// hold at least one ';'-separated entry per wavelength row.
        /// </summary>
        public void ExportAsTXT(String fileName,String measurementPatternMode, IList<ISeriesInfo> seriesInfoLi, String time = null)
        {
            // 1.設定 SeriesInfoList
            for (int i = 0; i < seriesInfoLi.Count; i++)
            {
                // Copies into the shared queue, so the grouping loop below can remove entries
                // without changing the caller's list.
                seriesInfoList.Add(seriesInfoLi[i]);
            }
            
            // Each pass writes one spectrometer's file. For example, with series serials A, B, A,
            // pass one collects both A series and pass two collects B, after which the queue is
            // empty and the loop ends.
            while (seriesInfoList.Count != 0)
            {
                // 2.設定 專屬內容變數
                // 2-1 儲存的檔名
                string newFileName = seriesInfoList[0].GetSpectrometerSeiralNumber();
                // Keeps only the text before the first NUL character, so NUL padding in the serial
                // does not reach the file name.
                String[] pathArray = newFileName.Split((char)0);
                newFileName = pathArray[0];
                // For example, folder C:\out and serial S1 give C:\out\S1_<timestamp>.txt. The
                // timestamp has one-second resolution.
                newFileName = fileName + @"\" + newFileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                // 2-2 光譜儀類別名稱
                String mSpectrometerType = seriesInfoList[0].GetSpectrometerSeiralNumber();
                // 2-3 波長
                double[] mXaxis = seriesInfoList[0].GetWavelength();
                // The first series' wavelengths serve as the x-axis for the whole group. Every
                // series in the group must therefore have at least this many counts, or the row
                // loop throws an index error.
                int xaxisLength = mXaxis.Length;
                // 2-4 Yaxis資訊
                IList<double[]> mYaxisList = new List<double[]>();
                IList<String> mStateList = new List<String>();
                IList<String> mNamelist = new List<String>();
                // There is no increment in the header. i advances only when an entry is kept,
                // because RemoveAt shifts the next entry into slot i.
                for (int i = 0; i < seriesInfoList.Count; )
                {
                    // Each matching series adds its counts, name and state at the same position in
                    // three parallel lists. The removals below rely on those indexes staying
                    // aligned.
                    if (seriesInfoList[i].GetSpectrometerSeiralNumber().Equals(mSpectrometerType))
                    {
                        mYaxisList.Add(seriesInfoList[i].GetCounts());
                        mNamelist.Add(seriesInfoList[i].GetSeriesName());
                        mStateList.Add(seriesInfoList[i].GetSeriesState());
                        seriesInfoList.RemoveAt(i);
                    }
                    else
                        i++;                    
                }
                // 檢查是否有背景值
                bool isContainLightBK=false;
                bool isContainSampleBK = false;
                bool isContainLightSource = false;
                // These zero arrays stand in when a background is absent. They are written only
                // when the matching flag is set, so the zeros never reach the file.
                double[] mLightBK = new double[xaxisLength];
                double[] mSampleBK = new double[xaxisLength];
                double[] mLightSource = new double[xaxisLength];

                // AllBK serves as both the light and the sample background, using the same array,
                // and LightBK is then not looked for. Only the first series with a given state is
                // removed. A second LightBK, for example, stays behind as an ordinary data column.
                if(mStateList.Contains("AllBK"))
                {
                    isContainLightBK = true;
                    isContainSampleBK = true;
                    int index=mStateList.IndexOf("AllBK");
                    mLightBK = mYaxisList[index];
                    mSampleBK = mYaxisList[index];
                    mStateList.RemoveAt(index);
                    mYaxisList.RemoveAt(index);
                    mNamelist.RemoveAt(index);                        
                }
                else if (mStateList.Contains("LightBK"))
                {
                    isContainLightBK = true;
                    int index = mStateList.IndexOf("LightBK");                      
                    mLightBK = mYaxisList[index];
                    mStateList.RemoveAt(index);
                    mYaxisList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                }
                // This is checked even after AllBK. If both are present, the SampleBK series
                // replaces the sample background taken from AllBK.
                if (mStateList.Contains("SampleBK"))
                {
                    isContainSampleBK=true;
                    int index=mStateList.IndexOf("SampleBK");
                    mSampleBK = mYaxisList[index];
                    mStateList.RemoveAt(index);
                    mYaxisList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                }
                if (mStateList.Contains("LightSource"))
                {
                    isContainLightSource = true;
                    int index = mStateList.IndexOf("LightSource");
                    mLightSource = mYaxisList[index];
                    mStateList.RemoveAt(index);
                    mYaxisList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                }
                
                // This counts only the ordinary data series left after the background series were
                // removed.
                int yaxisLength = mYaxisList.Count;
                // 2-6 每列format
                int padRight = 14;
                // 2-7 Write Stream
                StreamWriter foutTxt = new StreamWriter(newFileName);

                // 3. write first row
                // 3-1 第一行 : "Wavelength", "Time" 與 序列名稱
                string firstRow;

                // The first header column is Wavelength for plain exports and x-axis when a time
                // column will be added.
                if (time == null)
                    firstRow = "Wavelength".PadRight(padRight);
                else
                    firstRow = "x-axis".PadRight(padRight);
                // Background columns appear only for these four pattern modes. In any other mode
                // the background series have already been removed above, so they are left out of
                // the file entirely.
                switch (measurementPatternMode)
                {
                    case "ReflectionPattern":
                    case "TransmissionPattern":
                    case "AbsorbPattern":
                    case "AbsorbancePattern":
                        if (isContainLightBK)
                            firstRow = firstRow + ("LightBK".PadRight(padRight));
                        if (isContainSampleBK)
                            firstRow = firstRow + ("SampleBK".PadRight(padRight));
                        if (isContainLightSource)
                            firstRow = firstRow + ("LightSource".PadRight(padRight));
                        break;
                    default:
                        break;
                }
                for (int i = 0; i < yaxisLength; i++)
                {
                    // Names are padded to 14 characters but not cut. A longer name pushes the
                    // later header columns out of line with the data.
                    firstRow = firstRow + mNamelist[i].PadRight(padRight);
                }
                
                // new version
                if (time != null)
                {
                    // The time header goes in front of everything, matching the time entry placed
                    // at the start of each data row.
                    firstRow = ("time".PadRight(padRight)) + firstRow;
                }

                foutTxt.WriteLine(firstRow);
                // split time
                String[] timeStrArray = null;
                if (time != null)
                {
                    // Splitting on ';' gives one entry per row, taken by the same index as the
                    // wavelengths. A trailing ';' leaves an empty last entry.
                    timeStrArray = time.ToString().Split(';');
                }
                //3-2 填入波長、Time 與 數據，每行為數據格式為 : "wavelength", "Time", "Y值1", "Y值2"...
                for (int i = 0; i < xaxisLength; i++)
                {

                    // The x value gets two decimals and a 12-character width, two less than the
                    // other columns. For example, 532.1234 becomes "532.12" followed by six
                    // spaces.
                    string tempRow = mXaxis[i].ToString("0.00").PadRight(padRight - 2);

                    switch (measurementPatternMode)
                    {
                        case "ReflectionPattern":
                        case "TransmissionPattern":
                        case "AbsorbPattern":
                        case "AbsorbancePattern":
                            if (isContainLightBK)
                                tempRow = tempRow + mLightBK[i].ToString("0.0000").PadRight(padRight);
                            if (isContainSampleBK)
                                tempRow = tempRow + mSampleBK[i].ToString("0.0000").PadRight(padRight);
                            if (isContainLightSource)
                                tempRow = tempRow + mLightSource[i].ToString("0.0000").PadRight(padRight);

                            break;
                        default:
                            break;
                    }

                    for (int j = 0; j < yaxisLength; j++)
                        tempRow = tempRow + mYaxisList[j][i].ToString("0.0000").PadRight(padRight);

                    // new version
                    if (timeStrArray != null)
                    {
                        // The time entry is joined by a tab, not padded. PadRight only changes a
                        // row that is still shorter than 14 characters.
                        tempRow = timeStrArray[i] + '\t' + tempRow.PadRight(padRight);
                    }
                    foutTxt.WriteLine(tempRow);
                }

                // Close flushes the buffered text and releases the file before the next
                // spectrometer's file is opened.
                foutTxt.Close();
            }

        }
        #endregion

        #region *****Save As Origin*****
        /// <summary>
        /// Passes the full target path to Export with no time, so Export adds the spectrometer name
        /// and serial to the name.
        /// </summary>
        public void ExportAsOrigin(String fileName, String measurementPatternMode, IList<ISeriesInfo> seriesInfoLi)
        {
            Export(fileName, measurementPatternMode, seriesInfoLi);
        }
        #endregion

        #region *****Save As Matlab*****
        /// <summary>
        /// Same as ExportAsOrigin. The only difference is the path and extension the caller
        /// supplies.
        /// </summary>
        public void ExportAsMatlab(String fileName, String measurementPatternMode, IList<ISeriesInfo> seriesInfoLi)
        {
            Export(fileName, measurementPatternMode, seriesInfoLi);
        }
        #endregion

        #region *****Save As Excel*****
        /// <summary>
        /// Same delegation to Export. Any extension in fileName is kept as the output extension.
        /// </summary>
        public void ExportAsExcel(String fileName, String measurementPatternMode, IList<ISeriesInfo> seriesInfoLi)
        {
            Export(fileName, measurementPatternMode, seriesInfoLi);
        }
        #endregion

        #region *****Save As CSV*****
        /// <summary>
        /// Follows the same grouping and background steps as ExportAsTXT, but writes
        /// comma-separated .csv files into the folder fileName. Every field, the last one included,
        /// is followed by a comma, so each line ends with one.
        /// </summary>
        public void ExportAsCSV(String fileName, String measurementPatternMode, IList<ISeriesInfo> seriesInfoLi, String time = null)
        {
            // 1.設定 SeriesInfoList
            for (int i = 0; i < seriesInfoLi.Count; i++)
            {
                seriesInfoList.Add(seriesInfoLi[i]);
            }
            while (seriesInfoList.Count != 0)
            {
                // 2.設定 專屬內容變數
                // 2-1 儲存的檔名
                string newFileName = seriesInfoList[0].GetSpectrometerSeiralNumber();
                // Drops everything from the first NUL character onward, so only the readable
                // serial reaches the file name.
                string[] pathArray = newFileName.Split((char)0);
                newFileName = pathArray[0];
                // For example, folder C:\out and serial S1 give C:\out\S1_<timestamp>.csv.
                newFileName = fileName + @"\" + newFileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
                // 2-2 光譜儀類別名稱
                string mSpectrometerType = seriesInfoList[0].GetSpectrometerSeiralNumber();
                // 2-3 波長
                double[] mXaxis = seriesInfoList[0].GetWavelength();
                int xaxisLength = mXaxis.Length;
                // 2-4 Yaxis資訊
                IList<double[]> mYaxisList = new List<double[]>();
                IList<string> mStateList = new List<string>();
                IList<string> mNamelist = new List<string>();
                // Uses the same remove-or-advance loop as the TXT export. i grows only when an
                // entry belongs to another spectrometer.
                for (int i = 0; i < seriesInfoList.Count; )
                {
                    if (seriesInfoList[i].GetSpectrometerSeiralNumber().Equals(mSpectrometerType))
                    {
                        mYaxisList.Add(seriesInfoList[i].GetCounts());
                        mNamelist.Add(seriesInfoList[i].GetSeriesName());
                        mStateList.Add(seriesInfoList[i].GetSeriesState());
                        seriesInfoList.RemoveAt(i);
                    }
                    else
                        i++;
                }
                // 檢查是否有背景值
                bool isContainLightBK = false;
                bool isContainSampleBK = false;
                bool isContainLightSource = false;
                double[] mLightBK = new double[xaxisLength];
                double[] mSampleBK = new double[xaxisLength];
                double[] mLightSource = new double[xaxisLength];

                // Applies the same background rules as the TXT export. AllBK fills both the light
                // and sample backgrounds, and a later SampleBK overrides the sample one.
                if (mStateList.Contains("AllBK"))
                {
                    isContainLightBK = true;
                    isContainSampleBK = true;
                    int index = mStateList.IndexOf("AllBK");
                    mLightBK = mYaxisList[index];
                    mSampleBK = mYaxisList[index];
                    mStateList.RemoveAt(index);
                    mYaxisList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                }
                else if (mStateList.Contains("LightBK"))
                {
                    isContainLightBK = true;
                    int index = mStateList.IndexOf("LightBK");
                    mLightBK = mYaxisList[index];
                    mStateList.RemoveAt(index);
                    mYaxisList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                }
                if (mStateList.Contains("SampleBK"))
                {
                    isContainSampleBK = true;
                    int index = mStateList.IndexOf("SampleBK");
                    mSampleBK = mYaxisList[index];
                    mStateList.RemoveAt(index);
                    mYaxisList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                }
                if (mStateList.Contains("LightSource"))
                {
                    isContainLightSource = true;
                    int index = mStateList.IndexOf("LightSource");
                    mLightSource = mYaxisList[index];
                    mStateList.RemoveAt(index);
                    mYaxisList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                }

                // Counts the data columns left after the background series have been removed.
                int yaxisLength = mYaxisList.Count;

                // 2-8 Write Stream
                StreamWriter foutCsv = new StreamWriter(newFileName);

                // 3. write first row
                // 3-1 第一行 : "Wavelength", "Time" 與 序列名稱
                string firstRow;

                // The header cells carry their own trailing commas, so later cells are simply
                // appended.
                if (time == null)
                    firstRow = "Wavelength,";
                else
                    firstRow = "x-axis,";

                // As in the TXT export, the background columns are written only for these four
                // modes.
                switch (measurementPatternMode)
                {
                    case "ReflectionPattern":
                    case "TransmissionPattern":
                    case "AbsorbPattern":
                    case "AbsorbancePattern":
                        if (isContainLightBK)
                            firstRow = firstRow + ("LightBK,");
                        if (isContainSampleBK)
                            firstRow = firstRow + ("SampleBK,");
                        if (isContainLightSource)
                            firstRow = firstRow + ("LightSource,");
                        break;
                    default:
                        break;
                }

                for (int i = 0; i < yaxisLength; i++)
                    firstRow = firstRow + mNamelist[i] + ",";

                // new version

                if (time != null)
                {
                    // Puts the time cell first, so the header lines up with the time entry that
                    // starts each row.
                    firstRow = ("time") + "," + firstRow;
                }
                foutCsv.WriteLine(firstRow);
                // split time
                String[] timeStrArray = null;
                if (time != null)
                {
                    // Splits the time text into one entry per wavelength row. The count must be at
                    // least xaxisLength.
                    timeStrArray = time.ToString().Split(';');
                }
                //3-2 填入波長、Time 與 數據，每行為數據格式為 : "wavelength", "Time", "Y值1", "Y值2"...
                for (int i = 0; i < xaxisLength; i++)
                {

                    // The x value has two decimals and no padding. Alignment is left to the
                    // commas.
                    string tempRow = mXaxis[i].ToString("0.00") + ",";

                    switch (measurementPatternMode)
                    {
                        case "ReflectionPattern":
                        case "TransmissionPattern":
                        case "AbsorbPattern":
                        case "AbsorbancePattern":
                            if (isContainLightBK)
                                tempRow = tempRow + mLightBK[i].ToString("0.0000") + ",";
                            if (isContainSampleBK)
                                tempRow = tempRow + mSampleBK[i].ToString("0.0000") + ",";
                            if (isContainLightSource)
                                tempRow = tempRow + mLightSource[i].ToString("0.0000") + ",";
                            break;
                        default:
                            break;
                    }

                    for (int j = 0; j < yaxisLength; j++)
                        tempRow = tempRow + mYaxisList[j][i].ToString("0.0000") + ",";

                    // new version
                    if (timeStrArray != null)
                    {
                        // Puts the time entry first, followed by a comma, matching the time
                        // header.
                        tempRow = timeStrArray[i] + ',' + tempRow;
                    }
                    foutCsv.WriteLine(tempRow);
                }
                // Flushes and closes this spectrometer's CSV before the next group is handled.
                foutCsv.Close();
            }

        }
        #endregion
   
        #region ***** The word without Bracket  ******
        /// <summary>
        /// Here fileName is a full file path. The output name is built from its part before the
        /// last dot, then the spectrometer name and serial, then the original extension. There is
        /// no timestamp, so exporting again to the same path rewrites the same files.
        /// </summary>
        private void Export( String fileName, String measurementPatternMode, IList<ISeriesInfo> seriesInfoLi, String time = null)
        {
            // 1.設定 SeriesInfoList
            for (int i = 0; i < seriesInfoLi.Count; i++)
            {
                seriesInfoList.Add(seriesInfoLi[i]);
            }
            // 先根據 File Name 拆開檔名(e.g. temp.txt ==> 拆temp 與 txt)
            // 再根據不同的光譜儀於 temp 字尾添加 "_光譜儀名稱.txt"(e.g.　temp_光譜儀 name.txt)
            string[] buffer = fileName.Split((char)46);
            // For "C:\data\run.txt" the split gives [C:\data\run, txt], so header becomes
            // "C:\data\run_".
            string header = "";
            // With more than one dot, every piece but the last is rejoined with a dot after each.
            // "a.b.txt" thus gives header "a.b._".
            if (buffer.Length > 2)
            {
                for (int i = 0; i < buffer.Length - 1; i++)
                {
                    header = header + buffer[i] + ".";
                }
                header = header + "_";
            }
            else
            {
                header = buffer[0] + "_";
            }
            // The tail is "." plus the last piece. For a name without a dot, the whole name is
            // that piece.
            string tail = "." + buffer[buffer.Length - 1];

            while (seriesInfoList.Count != 0)
            {
                // 2 重組檔名
                string nameBuffer = seriesInfoList[0].GetSpectrometerSeiralNumber();
                string[] pathArray = nameBuffer.Split((char)0);
                nameBuffer = pathArray[0];
                // For example, header "C:\data\run_", spectrometer name Spec, serial S1 and tail
                // ".txt" give C:\data\run_Spec_S1.txt.
                nameBuffer = header + seriesInfoList[0].GetSpectrometerName() + "_" + nameBuffer + tail;
                                
                // 3.設定 專屬內容變數
                // 3-1 光譜儀的序號
                String mSpectrometerType = seriesInfoList[0].GetSpectrometerSeiralNumber();
                // 3-2 xaxis
                double[] mXaxis = seriesInfoList[0].GetWavelength();
                int xaxisLength = mXaxis.Length;
                // 3-3 暫存同光譜儀的Series
                IList<double[]> mYaxisList = new List<double[]>();
                IList<string> mStateList = new List<string>();
                IList<string> mNamelist = new List<string>();
                for (int i = 0; i < seriesInfoList.Count; )
                {
                    // Groups by the raw serial, compared against the unsplit mSpectrometerType.
                    if (seriesInfoList[i].GetSpectrometerSeiralNumber().Equals(mSpectrometerType))
                    {
                        mYaxisList.Add(seriesInfoList[i].GetCounts());
                        mNamelist.Add(seriesInfoList[i].GetSeriesName());
                        mStateList.Add(seriesInfoList[i].GetSeriesState());
                        seriesInfoList.RemoveAt(i);
                    }
                    else
                        i++;
                }
                // 檢查是否有背景值
                bool isContainLightBK=false;
                bool isContainSampleBK=false;
                bool isContainLightSource = false;
                
                double[] mLightBK = new double[xaxisLength];
                double[] mSampleBK = new double[xaxisLength];
                double[] mLightSource = new double[xaxisLength];

                // Uses the same background rules as the other exports. The column order of the
                // lists changes here, but all three are still cut at the same index.
                if(mStateList.Contains("AllBK"))
                {
                    isContainLightBK=true;
                    isContainSampleBK=true;
                    int index = mStateList.IndexOf("AllBK");

                    mLightBK = mYaxisList[index];
                    mSampleBK = mYaxisList[index];
                    
                    mYaxisList.RemoveAt(index);
                    mStateList.RemoveAt(index);
                    mNamelist.RemoveAt(index);

                }
                else if (mStateList.Contains("LightBK"))
                {
                    isContainLightBK = true;
                    int index = mStateList.IndexOf("LightBK");
                    mLightBK = mYaxisList[index];
                    mYaxisList.RemoveAt(index);
                    mStateList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                    
                }

                if (mStateList.Contains("SampleBK"))
                {
                    isContainSampleBK=true;
                    int index=mStateList.IndexOf("SampleBK");
                    mSampleBK = mYaxisList[index];
                    mYaxisList.RemoveAt(index);
                    mStateList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                }
                if (mStateList.Contains("LightSource"))
                {
                    isContainLightSource = true;
                    int index = mStateList.IndexOf("LightSource");
                    mLightSource = mYaxisList[index];
                    mYaxisList.RemoveAt(index);
                    mStateList.RemoveAt(index);
                    mNamelist.RemoveAt(index);
                }
                // yaxisLength
                int yaxisLength = mYaxisList.Count;
                // 2-6 每列format
                int padRight = 14;
                // 2-7 Write Stream
                StreamWriter foutTxt = new StreamWriter(nameBuffer);

                // 3. write first row
                // 3-1 第一行 : "Wavelength", "Time" 與 序列名稱
                string firstRow;
                // ExportAsOrigin, ExportAsMatlab and ExportAsExcel pass no time, so when called
                // from them the header starts with Wavelength.
                if (time == null)
                    firstRow = "Wavelength".PadRight(padRight);
                else
                    firstRow = "x-axis".PadRight(padRight);
                switch (measurementPatternMode)
                {
                    case "ReflectionPattern":
                    case "TransmissionPattern":
                    case "AbsorbPattern":
                    case "AbsorbancePattern":
                        if (isContainLightBK)
                            firstRow = firstRow + "LightBK".PadRight(padRight);
                        if (isContainSampleBK)
                            firstRow = firstRow + "SampleBK".PadRight(padRight);
                        if (isContainLightSource)
                            firstRow = firstRow + "LightSource".PadRight(padRight);
                        break;
                    default:
                        break;
                }
                // Here the time check sits inside the per-series loop. With a non-null time,
                // "time" would be put in front once for each data series.
                for (int i = 0; i < yaxisLength; i++)
                {
                    firstRow = firstRow + mNamelist[i].PadRight(padRight);
                    // new version
                    if (time != null)
                    {

                        firstRow = ("time".PadRight(padRight)) + firstRow;
                    }
                }
                
                foutTxt.WriteLine(firstRow);
                // split time
                String[] timeStrArray = null;
                // Stays null when called from the three public exports, which leaves every row
                // without a time entry.
                if(time!=null)
                {
                    timeStrArray = time.ToString().Split(';');
                }
                //3-2 填入波長、Time 與 數據，每行為數據格式為 : "wavelength", "Time", "Y值1", "Y值2"...
                for (int i = 0; i < xaxisLength; i++)
                {

                    // Like the TXT export, the x column has two decimals and is two characters
                    // narrower than the other columns.
                    string tempRow = mXaxis[i].ToString("0.00").PadRight(padRight-2);
                    switch (measurementPatternMode)
                    {
                        case "ReflectionPattern":
                        case "TransmissionPattern":
                        case "AbsorbPattern":
                        case "AbsorbancePattern":
                            if (isContainLightBK)
                                tempRow = tempRow + mLightBK[i].ToString("0.0000").PadRight(padRight);
                            if (isContainSampleBK)
                                tempRow = tempRow + mSampleBK[i].ToString("0.0000").PadRight(padRight);
                            if (isContainLightSource)
                                tempRow = tempRow + mLightSource[i].ToString("0.0000").PadRight(padRight);
                            break;
                        default:
                            break;
                    }

                    // The time check is inside this loop too. With time given, the entry would be
                    // put in front once per data series.
                    for (int j = 0; j < yaxisLength; j++)
                    {
                        tempRow = tempRow + mYaxisList[j][i].ToString("0.0000").PadRight(padRight);
                        
                        // new version
                        if(timeStrArray!=null)
                        {
                            tempRow = timeStrArray[i] + '\t' + tempRow.PadRight(padRight);
                        }
                    }



                    // Writes one line per wavelength, in the same column order as the header.
                    foutTxt.WriteLine(tempRow);
                }
                // Closes this file before the loop takes the next spectrometer's series from the
                // queue.
                foutTxt.Close();
            }
        }
        #endregion

        /// <summary>
        /// The shared work queue behind all three export paths. It is filled from the caller's list
        /// and emptied group by group.
        /// </summary>
        private IList<ISeriesInfo> seriesInfoList;
        /// <summary>
        /// Holds the controller from the most recent SaveAsXML or Open call. Each of those calls
        /// replaces it.
        /// </summary>
        private XMLController xmlController;
    }
}
