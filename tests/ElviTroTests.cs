/*
 * Checks the spectrometer table against a device list file named by the CYUSB_DEVICES variable,
 * and checks the arithmetic of the operation modes. The table is loaded while the variable is set
 * and then keeps following the file: adding a line raises the attached event, and removing one
 * raises the removed event. The collection attribute keeps these tests from running in parallel
 * with other tests in the same collection.
 */
using System;
using System.IO;
using System.Threading;
using ElviTro;
using ElviTro.OperationModes;
using Xunit;

namespace Tests
{
    [Collection("device")]
    public class ElviTroTests
    {
        [Fact]
        public void TableTracksAnAttachedAndARemovedSpectrometer()
        {
            string file = Path.Combine(Path.GetTempPath(), "cyusb-" + Guid.NewGuid().ToString("N"));
            // One line per device, giving a type name and a serial separated by a space.
            File.WriteAllText(file, "FX FX00000002\n");
            Environment.SetEnvironmentVariable("CYUSB_DEVICES", file);
            SpectrometerTableController table;
            try { table = SpectrometerTableController.Load_SpectrometerListController(); }
            finally { Environment.SetEnvironmentVariable("CYUSB_DEVICES", null); }
            var attached = new ManualResetEventSlim();
            var removed = new ManualResetEventSlim();
            table.spectrometerTableAttached += (s, e) => attached.Set();
            table.spectrometerTableRemoved += (s, e) => removed.Set();
            Assert.Single(table.Keys);
            Assert.True(table.ContainsKey("FX00000002"));
            Assert.Equal("FX", table.GetSpectrometerName("FX00000002"));

            File.WriteAllText(file, "FX FX00000002\nNOVA NV00000002\n");
            // The table notices the changed file on its own, so the test waits up to 10 s for the
            // event rather than polling.
            Assert.True(attached.Wait(10000));
            Assert.Equal(2, table.Count);
            Assert.Equal("NOVA", table.GetSpectrometerName("NV00000002"));
            Assert.True(table.GetSpectrometerIsSupportTEC("NV00000002"));
            Assert.True(table.GetSpectrometerTEC("NV00000002"));

            File.WriteAllText(file, "FX FX00000002\n");
            Assert.True(removed.Wait(10000));
            Assert.Single(table.Keys);
            Assert.False(table.ContainsKey("NV00000002"));
        }

        [Fact]
        public void OperationModesComputeTheirValues()
        {
            // Channel 0 gives (600 − 100) / (1100 − 100) = 0.5, so RT and A return 50; MBK
            // subtracts the background (500, 200) and IR multiplies by the factors (1200, 3000).
            // In channel 1 the reference equals the background, and the ratio modes give 0 there.
            double[] bk = { 100, 100 }, ls = { 1100, 100 }, sample = { 600, 300 };

            Assert.Equal(new[] { 50.0, 0 }, new RTMode(bk, ls).GetModeCounts(sample));
            Assert.Equal(new[] { 50.0, 0 }, new AMode(bk, ls).GetModeCounts(sample));
            Assert.Equal(-100 * Math.Log10(0.5), new ABMode(bk, ls).GetModeCounts(sample)[0], 9);
            Assert.Equal(0, new ABMode(bk, ls).GetModeCounts(sample)[1]);
            Assert.Equal(new[] { 500.0, 200 }, new MBKMode(bk).GetModeCounts(sample));
            Assert.Equal(new[] { 1200.0, 3000 }, new IRMode(new[] { 2.0, 10 }).GetModeCounts(sample));
            // Without a reference a mode hands the sample back unchanged.
            Assert.Same(sample, new RTMode(bk, null).GetModeCounts(sample));
        }
    }
}
