using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DXWindowsApplication2;
using SolbeRa.MorphoControl;
using Xunit;

namespace Tests
{
    // The main window over the simulated FX, as Program.Main joins it: Form1 shown by its start window.
    // The tests pump the message loop themselves, so that the form's timers tick.
    [Collection("device")]
    public class AppTests : IDisposable
    {
        protected readonly Form1 form;
        readonly Start start;

        public AppTests()
        {
            form = new Form1();
            start = new Start(form);
            start.Show();
            Pump(() => form.Visible);
        }

        public void Dispose()
        {
            form.MorphoControl.StopContinueDetect(0);
            form.Dispose();
            start.Dispose();
        }

        internal static void Pump(Func<bool> done, int ms = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < ms, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        protected T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        // Runs a handler of the form the way its control's event would.
        protected void Raise(string handler, params object[] args)
        {
            typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        [Fact]
        public void StartsWithTheSimulatedSpectrometerListedAndASpectrumTab()
        {
            DataRow row = Field<SpectrometerDS>("spectrometerDS").Spectrometer.Rows.Cast<DataRow>().Single();

            Assert.Equal("FX", row["Type"]);
            Assert.Equal("FX00000001", row["Serial"]);
            Assert.InRange((double)row["Start"], 199, 201);
            Assert.InRange((double)row["End"], 1090, 1100);
            Assert.True((bool)row["Work"]);
            Assert.StartsWith("Spec", Field<DevExpress.XtraTab.XtraTabControl>("viewTab").SelectedTabPage.Text);
        }

        [Fact]
        public void SingleAcquisitionPutsTheDeviceCountsIntoTheSpectrumSeries()
        {
            Control view = Field<DevExpress.XtraTab.XtraTabControl>("viewTab").SelectedTabPage.Controls[0];
            var chart = (AxTeeChart.AxTChart)view.GetType().GetField("chart").GetValue(view);

            Raise("single_ItemClick", null, null);
            Pump(() => chart.Series(3).YValues[1000] > 0);

            // The frame is the device's: a dark offset of about 800 under a lamp that peaks mid-range.
            double[] shown = Enumerable.Range(0, chart.Series(3).YValues.Count).Select(i => chart.Series(3).YValues[i]).ToArray();
            Assert.Equal(2048, shown.Length);
            Assert.InRange(shown[0], 700, 3000);
            Assert.True(shown.Max() > 10 * shown[0]);
        }

        [Fact]
        public void IntegrationTimeAndTriggerModeEditorsReachTheDevice()
        {
            var intTime = Field<DevExpress.XtraEditors.ComboBoxEdit>("comSpecIntTime");
            intTime.EditValue = "20";
            Raise("comSpecIntTime_Leave", null, null);
            Assert.Equal(20, form.MorphoControl.GetIntegrationTime(0, 0));

            // The trigger combo's items are the modes in their enum order.
            var trigger = Field<DevExpress.XtraEditors.ComboBoxEdit>("comboTriggerMode");
            foreach (TriggerControlMode mode in new[] { TriggerControlMode.posedge, TriggerControlMode.level })
            {
                trigger.SelectedIndex = (int)mode;
                Assert.Equal(mode, form.MorphoControl.GetTriggerMode(0, 0));
            }
        }
    }
}
