using System.Collections.Generic;
using System.Data;
using System.Drawing;

using SolbeRa.MorphoControl;

namespace DXWindowsApplication2
{
    /// <summary>
    /// Series building shared by the spectrum, Raman and chroma views. Each view keeps its chart
    /// series, the rows of its series table and its seriesInfoList in step: a row's ID is the chart
    /// series index, and rows and infos share positions.
    /// </summary>
    static class ViewSeries
    {
        /// <summary>
        /// A series of spectrometer s in pattern p, state None, with the spectrometer's name,
        /// serial, range and acquisition parameters (integration time in ms) and the given curve.
        /// </summary>
        public static ISeriesInfo Create(MorphoControl morpho, int p, int s, double[] wavelength, double[] counts,
            string name, uint color, int width, string mode)
        {
            ISeriesInfo info = new SeriesInfo();
            info.SetSeriesParaInfo(name, "None", -1);
            info.SetSpectrometerInfos(morpho.GetSpectrometerName(p, s), morpho.GetSerialNumber(p, s),
                morpho.GetWavelengthStart(p, s), morpho.GetWavelengthEnd(p, s));
            info.SetSpectrometerParas(morpho.GetAverage(p, s), morpho.GetWindowsOfBox(p, s), morpho.GetIntegrationTime(p, s), "ms");
            info.SetSpectrometerIndex(s);
            info.SetIsNonlinear(morpho.GetNonlinearityState(p, s));
            info.SetSeriesColor(color);
            info.SetSeriesWidth(width);
            info.SetSeriesMode(mode);
            info.SetXYValues(wavelength, counts);
            return info;
        }

        /// <summary>
        /// Adds info as a new chart series after the others, drawn with its points, colour and
        /// width, and as the last row of seriesTable and seriesInfoList. The row's SpectrometerIndex
        /// is spectrometerIndex. Returns the row position.
        /// </summary>
        public static int Add(AxTeeChart.AxTChart chart, DataTable seriesTable, IList<ISeriesInfo> seriesInfoList,
            ISeriesInfo info, int spectrometerIndex)
        {
            int id = chart.AddSeries();
            double[] w = info.GetWavelength();
            double[] c = info.GetCounts();
            for (int i = 0; i < w.Length; i++)
                chart.Series(id).AddXY(w[i], c[i], "", 0);
            uint color = info.GetSeriesColor();
            chart.Series(id).Color = color;
            chart.Series(id).Pen.Width = info.GetSeriesWidth();
            chart.Series(id).Name = "S_" + info.GetSeriesName() + "_" + info.GetSpectrometerSeiralNumber();
            info.SetSeriesIndex(id);
            // The colour cell holds a Color; the chart's packed value has red in the low byte.
            seriesTable.Rows.Add(new object[] { id, info.GetSeriesName(), info.GetSeriesWidth(), info.GetSeriesState(), true,
                Color.FromArgb((int)(color & 0xFF), (int)(color >> 8 & 0xFF), (int)(color >> 16 & 0xFF)),
                info.GetSpectrometerSeiralNumber(), spectrometerIndex });
            seriesInfoList.Add(info);
            return seriesInfoList.Count - 1;
        }

        /// <summary>
        /// The Y values of a chart series.
        /// </summary>
        public static double[] Values(AxTeeChart.AxTChart chart, int id)
        {
            double[] c = new double[chart.Series(id).YValues.Count];
            for (int i = 0; i < c.Length; i++)
                c[i] = chart.Series(id).YValues[i];
            return c;
        }

        /// <summary>
        /// The spectrometer of spectrometers whose serial number is serial, or 0 when none has it.
        /// </summary>
        public static int FindSpectrometer(MorphoControl morpho, int p, IList<int> spectrometers, string serial)
        {
            for (int i = 0; i < spectrometers.Count; i++)
                if (morpho.GetSerialNumber(p, spectrometers[i]) == serial)
                    return spectrometers[i];
            return 0;
        }
    }
}
