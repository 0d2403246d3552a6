using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using SolbeRa.MorphoControl;
using Xunit;

namespace Tests
{
    // Tests that open the simulated USB devices run one at a time: the device setting is process-wide.
    [CollectionDefinition("device", DisableParallelization = true)]
    public class DeviceCollection { }

    [Collection("device")]
    public class MorphoControlTests
    {
        // Plugs in the devices of the lines for what `create` opens; the default (one FX) afterwards.
        internal static T WithDevices<T>(Func<T> create, params string[] lines)
        {
            string file = Path.Combine(Path.GetTempPath(), "cyusb-" + Guid.NewGuid().ToString("N"));
            File.WriteAllLines(file, lines);
            Environment.SetEnvironmentVariable("CYUSB_DEVICES", file);
            try { return create(); }
            finally { Environment.SetEnvironmentVariable("CYUSB_DEVICES", null); }
        }

        internal static void WaitFor(Func<bool> done, int ms = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < ms, "timed out");
                Thread.Sleep(5);
            }
        }

        // As a view reads the live spectrum, once new frames have come in: the first may have been
        // under way at a change of parameters, the second cut short by it.
        static double[] NextSpectrum(MorphoControl mc, int pattern = 0)
        {
            double[] last = mc.GetSpectrum(pattern, 0);
            for (int i = 0; i < 3; i++)
            {
                WaitFor(() => !mc.GetSpectrum(pattern, 0).SequenceEqual(last));
                last = mc.GetSpectrum(pattern, 0);
            }
            return last;
        }

        // Mean absolute second difference over the smooth part of the lamp: the noise left in a frame.
        static double Roughness(double[] c)
        {
            return Enumerable.Range(100, 900).Average(i => Math.Abs(c[i + 1] - 2 * c[i] + c[i - 1]));
        }

        [Fact]
        public void FindsTheSimulatedFXWithItsCalibration()
        {
            var mc = new MorphoControl();

            Assert.Equal("FX", mc.GetSpectrometerName(0, 0));
            Assert.Equal("FX00000001", mc.GetSerialNumber(0, 0));
            Assert.Equal(2048, mc.GetWavelength(0, 0).Length);
            double start = double.Parse(mc.GetWavelengthStart(0, 0), CultureInfo.CurrentCulture);
            double end = double.Parse(mc.GetWavelengthEnd(0, 0), CultureInfo.CurrentCulture);
            Assert.InRange(start, 199, 201);
            Assert.InRange(end, 1090, 1100);
            Assert.False(mc.IsSupportTEC(0, 0));
        }

        [Fact]
        public void CountsGrowWithIntegrationTimeAndAverageAndBoxcarSmooth()
        {
            var mc = new MorphoControl();
            mc.SetParams(0, 0, 1, 0, 5);
            mc.StartContinueDetect(0);
            try
            {
                double[] shortTime = NextSpectrum(mc);
                mc.SetIntegrationTime(0, 0, 20);
                double[] longTime = NextSpectrum(mc);
                Assert.InRange(longTime.Max() / shortTime.Max(), 3, 4.5);
                Assert.All(longTime, c => Assert.InRange(c, 700, 65535));

                double single = Roughness(longTime);
                mc.SetAverage(0, 0, 16);
                double averaged = Roughness(NextSpectrum(mc));
                mc.SetParams(0, 0, 1, 4, 20);
                double boxcar = Roughness(NextSpectrum(mc));
                Assert.True(averaged < single / 2, averaged + " vs " + single);
                Assert.True(boxcar < single / 2, boxcar + " vs " + single);
            }
            finally { mc.StopContinueDetect(0); }
        }

        [Fact]
        public void EachPatternComputesItsFormulaFromWhatWasSet()
        {
            var mc = new MorphoControl();
            int p = mc.AddMeasurementPattern(MeasurementPatternType.ReflectionPattern) - 1;
            int n = mc.GetWavelength(p, 0).Length;
            Func<double, double[]> fill = v => Enumerable.Repeat(v, n).ToArray();
            double[] sample = fill(1000);

            // Nothing set yet: 0/0 references mark every value NaN; absorbance gives 0.
            Assert.False(mc.IsSetLS(p));
            Assert.True(double.IsNaN(mc.GetModeCounts(p, 0, sample, 10)[0]));
            mc.SetMeasurementPattern(p, MeasurementPatternType.AbsorbancePattern);
            Assert.Equal(0, mc.GetModeCounts(p, 0, sample, 10)[0]);

            mc.SetLS(p, 0, fill(4200), 20);         // reference: 210 counts/ms
            mc.SetLightBK(p, 0, fill(200), 20);     //   less 10 counts/ms of dark
            mc.SetSampleBK(p, 0, fill(100), 10);    // sample dark: 10 counts/ms
            Assert.True(mc.IsSetLS(p) && mc.IsSetLightBK(p) && mc.IsSetSampleBK(p));
            double percent = (1000.0 / 10 - 10) * 100 / 200;    // 45 %

            var expected = new[]
            {
                Tuple.Create(MeasurementPatternType.OriginPattern, 1000.0),
                Tuple.Create(MeasurementPatternType.WithoutBKPattern, 800.0),
                Tuple.Create(MeasurementPatternType.ReflectionPattern, percent),
                Tuple.Create(MeasurementPatternType.TransmissionPattern, percent),
                Tuple.Create(MeasurementPatternType.AbsorbPattern, 100 - percent),
                Tuple.Create(MeasurementPatternType.AbsorbancePattern, -Math.Log10(percent / 100)),
                Tuple.Create(MeasurementPatternType.IrradiancePattern, 800.0 / 10),
            };
            foreach (var e in expected)
            {
                mc.SetMeasurementPattern(p, e.Item1);
                Assert.Equal(e.Item1.ToString(), mc.GetMeasurementPatternType(p));
                Assert.Equal(e.Item2, mc.GetModeCounts(p, 0, sample, 10)[n / 2], 9);
            }

            // A reference no brighter than its dark is refused per pixel: 0, not a division by zero.
            mc.SetMeasurementPattern(p, MeasurementPatternType.ReflectionPattern);
            mc.SetLS(p, 0, fill(200), 20);
            Assert.Equal(0, mc.GetModeCounts(p, 0, sample, 10)[0]);
            mc.ClearLS(p, 0);
            Assert.False(mc.IsSetLS(p));

            // The live path: the last frame less the light background.
            mc.SetMeasurementPattern(p, MeasurementPatternType.WithoutBKPattern);
            mc.SetParams(p, 0, 1, 0, 5);
            mc.StartContinueDetect(p);
            NextSpectrum(mc, p);
            mc.StopContinueDetect(p);
            Thread.Sleep(50);   // a read under way ends
            double[] result = mc.GetSpectrum(p, 0);
            double[] raw = mc.GetOriginCounts(p, 0);
            Assert.True(raw[n / 2] > 800);
            Assert.Equal(raw[n / 2] - 200, result[n / 2]);
        }

        [Fact]
        public void CooledModelFollowsItsSetPointWhileTheCoolerIsOn()
        {
            var mc = WithDevices(() => new MorphoControl(), "NOVA NV00000001");

            Assert.Equal("NOVA", mc.GetSpectrometerName(0, 0));
            Assert.True(mc.IsSupportTEC(0, 0));
            // Opening a cooled model sets -20 °C for NOVA and switches the fan and the cooler on.
            Assert.Equal(-20, mc.GetTECTemperature(0, 0));
            Assert.True(mc.IsFanON(0, 0) && mc.IsTECON(0, 0));
            mc.SetTECTemperature(0, 0, -5);
            Assert.Equal(-5, mc.GetTECTemperature(0, 0));

            double first = mc.ReadTECTemperature(0, 0);
            Thread.Sleep(300);
            double later = mc.ReadTECTemperature(0, 0);
            Assert.True(later < first && later > -5, first + " then " + later);

            mc.SetTECOFF(0, 0);
            Assert.False(mc.IsTECON(0, 0));
            double off = mc.ReadTECTemperature(0, 0);
            Thread.Sleep(300);
            Assert.True(mc.ReadTECTemperature(0, 0) > off);
        }
    }
}
