/*
 * Round-trips series through the XML save and open of every view, and checks the TXT and CSV
 * exports. Each test gets its own temporary directory, made in the constructor and deleted in
 * Dispose; xUnit builds a new instance for every test, so the two run around each test. Series
 * fills a series the way a view would, so the saved files carry full settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolbeRa.MorphoControl;
using Xunit;

namespace Tests
{
    public class FileManagerTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "fm-" + Guid.NewGuid().ToString("N"));

        public FileManagerTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // A series as a view fills it before saving.
        static ISeriesInfo Series(string name, string state, params double[] counts)
        {
            ISeriesInfo s = new SeriesInfo();
            s.SetSpectrometerParas(4, 2, 30, "ms");
            // The serial ends in NUL characters, yet the export file names start with the serial
            // without them.
            s.SetSpectrometerInfos("FX", "FX00000001\0\0", "400.00", "402.00");
            s.SetSeriesName(name);
            s.SetSeriesState(state);
            s.SetSeriesColor(0xFF0000);
            s.SetSeriesWidth(2);
            s.SetSeriesMode("Line");
            s.SetSeriesChannel("1");
            // 29 values from 0.5 to 28.5; only the chroma view is checked to bring them back.
            s.SetChromaInfo(Enumerable.Range(0, 29).Select(i => i + 0.5).ToList());
            s.SetXYValues(new[] { 400.0, 401, 402 }, counts);
            return s;
        }

        static IList<IList<string>> Chart()
        {
            return new List<IList<string>> { new List<string> { "Wavelength", "400", "402", "1" }, new List<string> { "Counts", "0", "5000", "500" } };
        }

        [Theory]
        [InlineData(ViewState.spectrum)]
        [InlineData(ViewState.raman)]
        [InlineData(ViewState.chroma)]
        [InlineData(ViewState.sequence)]
        public void EachViewSavesAndOpensBack(ViewState view)
        {
            string file = Path.Combine(dir, view + ".xml");
            var fm = new FileManager();
            fm.SaveAsXML(view, file, new List<ISeriesInfo> { Series("S1", "None", 10, 20, 30), Series("S2", "LightBK", 1, 2, 3) }, Chart());

            IList<ISeriesInfo> opened = null;
            // Open returns the view the file was saved from and fills the list through its ref
            // argument.
            Assert.Equal(view, new FileManager().Open(file, ref opened));
            Assert.Equal(new[] { "S1", "S2" }, opened.Select(s => s.GetSeriesName()));
            Assert.Equal(new[] { 400.0, 401, 402 }, opened[0].GetWavelength());
            Assert.Equal(new[] { 1.0, 2, 3 }, opened[1].GetCounts());
            Assert.Equal("LightBK", opened[1].GetSeriesState());
            Assert.Equal(30, opened[0].GetIntegrationTime());
            if (view == ViewState.chroma)
                Assert.Equal(28.5, opened[0].GetChromaInfo().Last());
        }

        [Fact]
        public void TxtAndCsvExportsWriteOneFilePerSpectrometerWithBackgroundColumns()
        {
            var series = new List<ISeriesInfo> { Series("Sample", "None", 10, 20, 30), Series("Dark", "LightBK", 1, 2, 3) };
            var fm = new FileManager();
            fm.ExportAsTXT(dir, "ReflectionPattern", series);
            fm.ExportAsCSV(dir, "OriginPattern", series);

            string[] txt = File.ReadAllLines(Directory.GetFiles(dir, "FX00000001_*.txt").Single());
            // The background column comes before the sample column, even though the sample is
            // first in the list.
            Assert.Equal(new[] { "Wavelength", "LightBK", "Sample" }, txt[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            // A header line and one line for each of the three wavelengths.
            Assert.Equal(4, txt.Length);
            // The 401 row holds the second value of each series.
            Assert.Equal(new[] { 401.0, 2, 20 }, txt[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(double.Parse));

            // Outside the reference modes the background series is left out.
            string[] csv = File.ReadAllLines(Directory.GetFiles(dir, "FX00000001_*.csv").Single());
            // Cells are trimmed and empty ones dropped, so padding or a trailing comma has no
            // effect on the check.
            Assert.Equal(new[] { "Wavelength", "Sample" }, csv[0].Split(',').Select(c => c.Trim()).Where(c => c != ""));
            Assert.Equal(new[] { 402.0, 30 }, csv[3].Split(',').Where(c => c.Trim() != "").Select(double.Parse));
        }
    }
}
