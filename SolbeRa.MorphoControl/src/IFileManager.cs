/*
 * Declares the file operations a view needs: saving to and opening the XML view format, and
 * exporting series data through ExportAsTXT, ExportAsCSV, ExportAsOrigin, ExportAsMatlab and
 * ExportAsExcel.
 */
using System.Collections.Generic;

namespace SolbeRa.MorphoControl
{
    interface IFileManager
    {
        void SaveAsXML(ViewState viewState, string fileName, IList<ISeriesInfo> seriesInfoList, IList<IList<string>> chartList);

        /// <summary>
        /// Returns the view kind found in the file and hands the loaded series back through the ref
        /// list.
        /// </summary>
        ViewState Open(string fileName, ref IList<ISeriesInfo> seriesInfoList);

        /// <summary>
        /// Only the text and CSV exports take a time string.
        /// </summary>
        void ExportAsTXT(string fileName, string measurementPatternMode, IList<ISeriesInfo> seriesInfoList, string time);
        void ExportAsCSV(string fileName, string measurementPatternMode, IList<ISeriesInfo> seriesInfoList, string time);
        void ExportAsOrigin(string fileName, string measurementPatternMode, IList<ISeriesInfo> seriesInfoList);
        void ExportAsMatlab(string fileName, string measurementPatternMode, IList<ISeriesInfo> seriesInfoList);
        void ExportAsExcel(string fileName, string measurementPatternMode, IList<ISeriesInfo> seriesInfoList);
    }
}
