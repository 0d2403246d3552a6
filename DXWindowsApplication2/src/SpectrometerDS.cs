using System.Data;
using System.Drawing;

namespace DXWindowsApplication2
{
    /// <summary>
    /// The data set behind the grids: the spectrometer list (one row per spectrometer, in the order
    /// Form1.InitSpectrometersView adds them), and the series and data lists the grids start with
    /// before a view hands in its own tables.
    /// </summary>
    public class SpectrometerDS : DataSet
    {
        public SpectrometerDS()
        {
            DataSetName = "SpectrometerDS";
            Spectrometer = Tables.Add("Spectrometer");
            Spectrometer.Columns.Add("Type", typeof(string));
            Spectrometer.Columns.Add("Serial", typeof(string));
            Spectrometer.Columns.Add("Start", typeof(double));
            Spectrometer.Columns.Add("End", typeof(double));
            Spectrometer.Columns.Add("Pic", typeof(Image));
            Spectrometer.Columns.Add("Work", typeof(bool));
            SeriesSet = Tables.Add("SeriesSet");
            foreach (string name in new[] { "ID", "Name", "Width", "State", "Visible", "Color", "SpectrometerSN" })
                SeriesSet.Columns.Add(name, typeof(object));
            Spectrum = Tables.Add("Spectrum");
            foreach (string name in new[] { "No", "Wavelength", "Value" })
                Spectrum.Columns.Add(name, typeof(string));
        }

        public DataTable Spectrometer { get; private set; }

        public DataTable SeriesSet { get; private set; }

        public DataTable Spectrum { get; private set; }
    }
}
