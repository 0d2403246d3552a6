/*
 * End-to-end tests for the main window Form1, run the way a user would work it. Each test gets a
 * new instance, so the constructor gives it a fresh form, its start window and a private temp
 * folder; Dispose undoes all three. Most steps reach private handlers and fields by name through
 * reflection: Raise and Click invoke handlers, Field and ViewField read state, and Mouse calls the
 * protected mouse methods of a control. Pump spins the message loop until a condition holds, and
 * WhenShown answers modal dialogs from a timer. The "device" collection keeps these tests from
 * running in parallel with any other class in that collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AxTeeChart;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DXWindowsApplication2;
using SolbeRa.MorphoControl;
using Xunit;

namespace Tests
{
    // The main window over the simulated FX, as Program.Main joins it: Form1 shown by its start window.
    // The tests pump the message loop themselves, so that the form's timers tick; the form's modal
    // dialogs are answered by the test as a user would.
    [Collection("device")]
    public class AppTests : IDisposable
    {
        /// <summary>
        /// Replaced by Open and read through Field; a test that reopens the form (see the
        /// two-device chroma test) swaps this reference, so Dispose closes the newest form.
        /// </summary>
        Form1 form;
        Start start;
        /// <summary>
        /// A new GUID per instance keeps files from different tests or runs apart; Dispose deletes
        /// the folder with everything in it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "app-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds this class anew for every test, so this runs before each test method.
        /// </summary>
        public AppTests()
        {
            Directory.CreateDirectory(dir);
            Open(() => new Form1());
        }

        /// <summary>
        /// Takes a factory rather than a form, so a test can build Form1 under other conditions and
        /// still get the same start-up wait.
        /// </summary>
        void Open(Func<Form1> create)
        {
            form = create();
            // The form is shown through its start window, not directly; Pump then waits until the
            // form itself is visible.
            start = new Start(form);
            start.Show();
            // Shown, and the start-up flash of the focused series is over, as before a user's first click.
            System.Windows.Forms.Timer flash = Field<System.Windows.Forms.Timer>("timer_flash");
            // Fails with "timed out" after 10 s if the form never shows or the flash timer never
            // stops.
            Pump(() => form.Visible && !flash.Enabled);
        }

        /// <summary>
        /// Detection on device 0 is stopped before the form is disposed; the start window is
        /// disposed last.
        /// </summary>
        void Close()
        {
            form.MorphoControl.StopContinueDetect(0);
            form.Dispose();
            start.Dispose();
        }

        /// <summary>
        /// Closing comes first so that nothing from the form still holds files in the folder when
        /// it is deleted.
        /// </summary>
        public void Dispose()
        {
            Close();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The condition is checked before pumping, so a condition that already holds returns at
        /// once with no events run. The 5 ms sleep keeps the loop from spinning hard between
        /// DoEvents calls, and each pass fails the test once ms milliseconds have gone by.
        /// </summary>
        static void Pump(Func<bool> done, int ms = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < ms, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Looks the field up on Form1 whether private or public; a wrong name gives a null
        /// FieldInfo and so a NullReferenceException, and a wrong T gives an InvalidCastException.
        /// </summary>
        T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        // Runs a handler of the form the way its control's event does.
        void Raise(string handler, params object[] args)
        {
            // An exception thrown inside the handler comes out wrapped in a
            // TargetInvocationException.
            typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>
        /// Passes null for both sender and event args, so this suits only handlers that read
        /// neither.
        /// </summary>
        void Click(string handler) { Raise(handler, null, null); }

        /// <summary>
        /// The view shown on the selected tab is the first control of that page; this throws if no
        /// tab is selected.
        /// </summary>
        Control View { get { return Field<XtraTabControl>("viewTab").SelectedTabPage.Controls[0]; } }

        /// <summary>
        /// Uses the runtime type of the view, so the same helper reads fields of spectrum, chroma,
        /// Raman or sequence views.
        /// </summary>
        static T ViewField<T>(Control view, string name)
        {
            return (T)view.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(view);
        }

        /// <summary>
        /// Copies the Y values of one series into an array; series 3 is the one the tests treat as
        /// the live curve.
        /// </summary>
        static double[] Values(AxTChart chart, int series)
        {
            return Enumerable.Range(0, chart.Series(series).YValues.Count).Select(i => chart.Series(series).YValues[i]).ToArray();
        }

        /// <summary>
        /// Depth first, each control before its children; the parent itself is not included.
        /// </summary>
        static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        // A mouse event as the control gets it from the mouse.
        static void Mouse(Control control, string handler, MouseEventArgs e)
        {
            // Calls Control's protected OnMouseDown, OnMouseMove or OnMouseUp directly, so the
            // control's mouse events run without real input.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        // A click on a row of a grid, in its first shown column.
        static void ClickRow(DataGridView grid, int row)
        {
            // With cutOverflow false the full cell rectangle is returned; for a cell at (0, 22) of
            // size 100 × 22 the click lands at (50, 33).
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.FirstDisplayedScrollingColumnIndex, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            // Down then up at the same point, with one click in each event.
            Mouse(grid, "OnMouseDown", e);
            Mouse(grid, "OnMouseUp", e);
        }

        /// <summary>
        /// The typed text only reaches the form when its Leave handler runs, so the handler is
        /// raised right after the value is set.
        /// </summary>
        void SetIntegrationTime(int ms)
        {
            Field<ComboBoxEdit>("comSpecIntTime").EditValue = ms.ToString();
            Raise("comSpecIntTime_Leave", null, null);
        }

        // Start › Control › Single, until the reading has come in.
        void Single()
        {
            // Waits until the Single button is enabled again after its handler has run; if it
            // never is, Pump fails after 10 s.
            BarButtonItem single = Field<BarButtonItem>("single");
            Click("single_ItemClick");
            Pump(() => single.Enabled);
        }

        void Mode(string caption)
        {
            // Single throws unless exactly one item of the first gallery group has the caption.
            GalleryItem item = Field<RibbonGalleryBarItem>("modeGallery").Gallery.Groups[0].Items.Cast<GalleryItem>().Single(i => i.Caption == caption);
            Raise("modeGallery_GalleryItemClick", null, new GalleryItemClickEventArgs(item));
        }

        // Runs an action on the next modal window that matches, once it is shown.
        static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // A UI-thread timer keeps ticking while a modal dialog runs its own message loop, so
            // it can act on a dialog that the tested handler is still blocked on. It must
            // therefore be set up before the click that opens the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (shown == null) return;
                // Disposed before act runs, so act runs on one dialog only; until a match appears
                // the timer keeps polling every 50 ms.
                timer.Dispose();
                act(shown);
            };
            timer.Start();
        }

        /// <summary>
        /// Like Controls, but lazy: the tree is walked as the caller enumerates.
        /// </summary>
        static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child)) yield return grandchild;
            }
        }

        // Answers the next file dialog with a file name, as a user types it and presses Save or Open.
        static void AnswerFileDialog(string file)
        {
            // Matches the common file dialog by its type name, then types into the first editable
            // combo box and presses the button captioned Save or Open.
            WhenShown(f => f.GetType().FullName.Contains("CommonDialog"), f =>
            {
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        // Darkness at 50 ms, then the same light at 100 ms: the simulated device has no shutter.
        void TakeDarkThenLight()
        {
            // Order matters: allBK is raised between the two readings, so it follows the 50 ms
            // reading, and the second reading at 100 ms comes after it.
            SetIntegrationTime(50);
            Single();
            Click("allBK_ItemClick");
            SetIntegrationTime(100);
            Single();
        }

        [Fact]
        public void StartsWithTheSimulatedSpectrometerListedAndASpectrumTab()
        {
            // Single fails unless the spectrometer table holds exactly one row.
            DataRow row = Field<SpectrometerDS>("spectrometerDS").Spectrometer.Rows.Cast<DataRow>().Single();

            Assert.Equal("FX", row["Type"]);
            Assert.Equal("FX00000001", row["Serial"]);
            // Start and End are read as doubles and checked within ranges rather than for exact
            // values.
            Assert.InRange((double)row["Start"], 199, 201);
            Assert.InRange((double)row["End"], 1090, 1100);
            Assert.True((bool)row["Work"]);
            Assert.StartsWith("Spec", Field<XtraTabControl>("viewTab").SelectedTabPage.Text);
        }

        [Fact]
        public void SingleAcquisitionPutsTheDeviceCountsIntoTheSpectrumSeries()
        {
            // saving switched on with no folder chosen: the reading comes in all the same
            Field<BarEditItem>("barEditItem7").EditValue = true;
            Single();

            // The device's frame: a dark offset of about 800 under a lamp that peaks mid-range.
            double[] shown = Values(ViewField<AxTChart>(View, "chart"), 3);
            // The live series must have 2048 points; its first point must lie in 700–3000 and its
            // maximum exceed ten times that, e.g. a first point of 800 needs a peak above 8000.
            Assert.Equal(2048, shown.Length);
            Assert.InRange(shown[0], 700, 3000);
            Assert.True(shown.Max() > 10 * shown[0]);
        }

        [Fact]
        public void IntegrationTimeAndTriggerModeEditorsReachTheDevice()
        {
            // The typed time must be read back from device 0, channel 0.
            SetIntegrationTime(20);
            Assert.Equal(20, form.MorphoControl.GetIntegrationTime(0, 0));

            // a time set while the only spectrometer is unticked leaves the timers an interval
            Click("checkSpectrometer_CheckedChanged");
            SetIntegrationTime(30);
            Click("checkSpectrometer_CheckedChanged");
            Single();
            Assert.Equal(30, form.MorphoControl.GetIntegrationTime(0, 0));

            // The trigger combo's items are the modes in their enum order.
            var trigger = Field<ComboBoxEdit>("comboTriggerMode");
            foreach (TriggerControlMode mode in new[] { TriggerControlMode.posedge, TriggerControlMode.level })
            {
                // The combo index is set to the enum's numeric value, so this holds only while the
                // items follow the enum order.
                trigger.SelectedIndex = (int)mode;
                Assert.Equal(mode, form.MorphoControl.GetTriggerMode(0, 0));
            }
        }

        [Fact]
        public void MouseZoomOnTheChartNarrowsTheAxes()
        {
            Single();
            AxTChart chart = ViewField<AxTChart>(View, "chart");
            // Axis spans before zooming, kept to check the zoomed axes against them.
            double width = chart.Axis.Bottom.Maximum - chart.Axis.Bottom.Minimum;
            double bottom = chart.Axis.Left.Minimum, height = chart.Axis.Left.Maximum - bottom;
            Field<BarButtonItem>("zoom").Down = true;
            Click("zoom_ItemClick");

            // The drag goes from 400 to 600 nm and from 75 % down to 25 % of the left axis height,
            // so the bottom axis should become exactly 400–600 and the left span about half,
            // accepted between 45 % and 55 %.
            int x0 = chart.Axis.Bottom.CalcXPosValue(400), x1 = chart.Axis.Bottom.CalcXPosValue(600);
            int y0 = chart.Axis.Left.CalcYPosValue(bottom + 0.75 * height), y1 = chart.Axis.Left.CalcYPosValue(bottom + 0.25 * height);
            Mouse(chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x0, y0, 0));
            Mouse(chart, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x1, y1, 0));
            Mouse(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));

            Assert.Equal(400, chart.Axis.Bottom.Minimum, 0);
            Assert.Equal(600, chart.Axis.Bottom.Maximum, 0);
            // Only holds if the original bottom span was wider than 400, i.e. twice the zoomed
            // span.
            Assert.True(chart.Axis.Bottom.Maximum - chart.Axis.Bottom.Minimum < width / 2);
            Assert.InRange(chart.Axis.Left.Maximum - chart.Axis.Left.Minimum, 0.45 * height, 0.55 * height);
        }

        [Fact]
        public void CutOffPastTheLastWavelengthLeavesTheCurve()
        {
            Single();
            AxTChart chart = ViewField<AxTChart>(View, "chart");
            double[] before = Values(chart, 3);
            Field<BarButtonItem>("cutOff").Down = true;
            Click("cutOff_ItemClick");

            // The dragged range 1098–1104 lies at the high end of the wavelengths and spans the
            // full height; the curve must come through unchanged.
            int x0 = chart.Axis.Bottom.CalcXPosValue(1098), x1 = chart.Axis.Bottom.CalcXPosValue(1104);
            int y0 = chart.Axis.Left.CalcYPosValue(chart.Axis.Left.Maximum), y1 = chart.Axis.Left.CalcYPosValue(chart.Axis.Left.Minimum);
            Mouse(chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x0, y0, 0));
            Mouse(chart, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x1, y1, 0));
            Mouse(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));

            Assert.Equal(before, Values(chart, 3));
        }

        [Fact]
        public void AddMakesANewSeriesFromTheLiveCurve()
        {
            Single();
            AxTChart chart = ViewField<AxTChart>(View, "chart");
            double[] live = Values(chart, 3);
            // The new series is expected at index before, i.e. appended after all existing series.
            int before = chart.SeriesCount;

            Raise("AddS_Click", null, EventArgs.Empty);

            // Besides one more chart series with the live values, the view's series list must hold
            // two entries.
            Assert.Equal(before + 1, chart.SeriesCount);
            Assert.Equal(live, Values(chart, before));
            Assert.Equal(2, ViewField<IList<ISeriesInfo>>(View, "seriesInfoList").Count);
        }

        [Fact]
        public void ReflectionOfTheReferenceLightIsAHundredPercent()
        {
            // The dark and light readings come first; light_ItemClick then runs before the mode
            // switch.
            TakeDarkThenLight();
            Click("light_ItemClick");
            Mode("reflection");

            Single();

            Assert.Equal("ReflectionPattern", form.MorphoControl.GetMeasurementPatternType(0));
            double[] reflection = Values(ViewField<AxTChart>(View, "chart"), 3);
            // Points 300 to 1699 are averaged, leaving out both ends of the 2048-point curve; the
            // mean must lie in 97–103 %.
            Assert.InRange(reflection.Skip(300).Take(1400).Average(), 97, 103);
        }

        [Fact]
        public void ASavedFileOpensIntoANewViewWithItsSeries()
        {
            Single();
            Raise("AddS_Click", null, EventArgs.Empty);
            string file = Path.Combine(dir, "spectrum.xml");
            // The dialog answer is armed before the click, since save blocks in its modal file
            // dialog until the timer answers it.
            AnswerFileDialog(file);
            Click("save_ItemClick");
            Assert.True(File.Exists(file));

            // Opening adds a second tab and selects it; View then returns that new view.
            form.openNewDocument(file);

            XtraTabControl tabs = Field<XtraTabControl>("viewTab");
            Assert.Equal(2, tabs.TabPages.Count);
            Assert.Same(tabs.TabPages[1], tabs.SelectedTabPage);
            IList<ISeriesInfo> opened = ViewField<IList<ISeriesInfo>>(View, "seriesInfoList");
            // The opened view must hold a series named "001" with all 2048 counts.
            Assert.Contains(opened, s => s.GetSeriesName() == "001" && s.GetCounts().Length == 2048);
        }

        [Fact]
        public void TheChromaViewFillsTheColourValuesOfACurve()
        {
            Click("cieView_ItemClick");
            Assert.StartsWith("Chro", Field<XtraTabControl>("viewTab").SelectedTabPage.Text);

            Single();

            DataRow row = ViewField<DataTable>(View, "cieTable").Rows[0];
            // Columns 4–6 hold X, Y, Z and 7–8 the chromaticity, e.g. X = 30, Y = 40, Z = 30 gives
            // x = 0.3 and y = 0.4, compared to 3 decimals.
            double X = Convert.ToDouble(row[4]), Y = Convert.ToDouble(row[5]), Z = Convert.ToDouble(row[6]);
            Assert.True(X > 0 && Y > 0 && Z > 0);
            Assert.Equal(X / (X + Y + Z), Convert.ToDouble(row[7]), 3);
            Assert.Equal(Y / (X + Y + Z), Convert.ToDouble(row[8]), 3);
            Assert.InRange(Convert.ToDouble(row[27]), 2000, 10000);
        }

        [Fact]
        public void TheChromaViewGivesEachSpectrometerItsOwnColourValues()
        {
            Close();
            // The constructor's form is closed first; the new one is built with two devices, so
            // one reading gives two chroma rows.
            Open(() => MorphoControlTests.WithDevices(() => new Form1(), "FX FX00000001", "NOVA NOVA0001"));
            Click("cieView_ItemClick");

            Single();

            DataRow[] rows = ViewField<DataTable>(View, "cieTable").Rows.Cast<DataRow>().ToArray();
            Assert.Equal(2, rows.Length);
            Assert.All(rows, row => Assert.True(Convert.ToDouble(row["X"]) > 0));
            // The two devices must give different x values, not one value copied to both rows.
            Assert.NotEqual(rows[0]["x"], rows[1]["x"]);
        }

        [Fact]
        public void PlotOpensAReportOfTheSpectrumView()
        {
            Single();
            Form report = null;
            // The callback keeps the report and closes it, which lets the blocked plot handler
            // return before the asserts.
            WhenShown(f => f.GetType().Name == "Report", f => { report = f; f.Close(); });

            Click("plot_ItemClick");

            Assert.NotNull(report);
            Assert.Contains(All(report).OfType<PictureBox>(), p => p.Image != null);
        }

        [Fact]
        public void TheSequenceFollowsTheTwoWavelengthsAcceptedInEditWavelength()
        {
            Single();
            // Types 500 and then 600 into the first number box, pressing Add after each, then OK.
            WhenShown(f => f.GetType().Name == "EditWavelength", f =>
            {
                NumericUpDown wavelength = All(f).OfType<NumericUpDown>().First();
                Button add = All(f).OfType<Button>().First(b => b.Text == "Add");
                foreach (decimal nm in new[] { 500m, 600m })
                {
                    wavelength.Value = nm;
                    add.PerformClick();
                }
                All(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Click("addTime_ItemClick");
            Control sequence = View;
            Assert.StartsWith("Sequ", Field<XtraTabControl>("viewTab").SelectedTabPage.Text);
            // GetSequenceWavelengthTable is public on the sequence view but is reached by
            // reflection, as the view's type is not referenced here.
            DataTable wavelengths = (DataTable)sequence.GetType().GetMethod("GetSequenceWavelengthTable").Invoke(sequence, null);
            Assert.Equal(2, wavelengths.Rows.Count);

            // One direct tick of the sequence timer adds exactly one point to each trend.
            Raise("timer_Tick", null, EventArgs.Empty);

            // Each trend got one point: the live counts at the pixel of its wavelength.
            double[] live = Values(ViewField<AxTChart>(Field<XtraTabControl>("viewTab").TabPages[0].Controls[0], "chart"), 3);
            AxTChart chart = ViewField<AxTChart>(sequence, "chart");
            for (int k = 0; k < 2; k++)
            {
                Assert.Equal(1, chart.Series(3 + k).YValues.Count);
                // Trends start at series 3 of the sequence chart, in the order of the wavelength
                // table; each value must equal the spectrum tab's live count at that row's
                // WavelengthIndex.
                Assert.Equal(live[Convert.ToInt32(wavelengths.Rows[k]["WavelengthIndex"])], chart.Series(3 + k).YValues[0]);
            }
        }

        [Fact]
        public void TheSequenceTimeSettingsKeepTheirUnits()
        {
            Single();
            WhenShown(f => f.GetType().Name == "EditWavelength", f =>
            {
                // Pressing Add with the dialog's default value is enough to give the sequence one
                // wavelength.
                All(f).OfType<Button>().First(b => b.Text == "Add").PerformClick();
                All(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Click("addTime_ItemClick");
            AxTChart chart = ViewField<AxTChart>(View, "chart");

            // a fixed time axis of 0 to 1 min spans 60000 ms
            Raise("checkFixed_CheckedChanged", null, EventArgs.Empty);
            // A fixed axis of 1 in minutes must give 1 × 60 × 1000 = 60000 as the bottom axis
            // maximum.
            Field<BarEditItem>("fixedUnit").EditValue = "min";
            Field<BarEditItem>("barEditItem26").EditValue = "1";
            Assert.Equal(60000, chart.Axis.Bottom.Maximum);

            // a duration of 10 s is longer than an interval of 1000 ms, so it stays
            BarEditItem duration = Field<BarEditItem>("sequenceTime");
            // The duration is set before the interval; 10 s is 10000 ms, longer than the 1000 ms
            // interval, so it is kept.
            duration.EditValue = "10";
            Field<BarEditItem>("interval").EditValue = "1000";
            Assert.Equal(10, Convert.ToInt32(duration.EditValue));
        }

        [Fact]
        public void TheSequenceTabAndTheLastTabClose()
        {
            Single();
            WhenShown(f => f.GetType().Name == "EditWavelength", f =>
            {
                All(f).OfType<Button>().First(b => b.Text == "Add").PerformClick();
                All(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Click("addTime_ItemClick");
            // a chroma view made from the sequence tab unlinks the sequence, which then closes
            WhenShown(f => f.Text == "Warning", f => All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick());
            Click("cieView_ItemClick");
            XtraTabControl tabs = Field<XtraTabControl>("viewTab");
            // The sequence tab is found through the form's own index field and selected before the
            // close button handler runs.
            tabs.SelectedTabPageIndex = Field<int>("sequencePageIndex");
            int count = tabs.TabPages.Count;
            Click("viewTab_CloseButtonClick");
            Assert.Equal(count - 1, tabs.TabPages.Count);

            while (tabs.TabPages.Count > 0) Click("viewTab_CloseButtonClick");
            // With no tab left, time and then addSpectrum must still give a new spectrum tab.
            Click("time_ItemClick");
            Click("addSpectrum_ItemClick");
            Assert.StartsWith("Spec", tabs.SelectedTabPage.Text);
        }

        [Fact]
        public void RefreshFromTheSequenceTabPutsTheViewsBackToOrigin()
        {
            // a spectrum tab and a Raman tab in mBK, then the spectrum tab's sequence, selected
            Single();
            // After the first reading, allBK and the mBK mode go to the spectrum view; the Raman
            // view is then added and given the same steps.
            Click("allBK_ItemClick");
            Mode("mBK");
            Click("roman_ItemClick");
            Click("addRaman_ItemClick");
            Single();
            Click("allBK_ItemClick");
            Mode("mBK");
            // the flash of the focused series is over, as before a user's next click
            Action settle = () => Pump(() => !Field<System.Windows.Forms.Timer>("timer_flash").Enabled);
            // Waits for the flash timer to stop; it is run again after each action that focuses a
            // series.
            settle();
            XtraTabControl tabs = Field<XtraTabControl>("viewTab");
            // The sequence is made from the spectrum tab, so tab 0 is selected first.
            tabs.SelectedTabPageIndex = 0;
            WhenShown(f => f.GetType().Name == "EditWavelength", f =>
            {
                All(f).OfType<Button>().First(b => b.Text == "Add").PerformClick();
                All(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Click("addTime_ItemClick");
            settle();
            // Before refresh, pattern 1 (the Raman view) must be in its no-background pattern.
            Assert.Equal("WithoutBKPattern", form.MorphoControl.GetMeasurementPatternType(1));

            // Refresh must put both patterns back to OriginPattern while leaving the sequence tab
            // selected.
            Click("refresh_ItemClick");
            settle();

            Assert.Equal("OriginPattern", form.MorphoControl.GetMeasurementPatternType(0));
            Assert.Equal("OriginPattern", form.MorphoControl.GetMeasurementPatternType(1));
            Assert.Equal("Sequence View", tabs.SelectedTabPage.Text);
        }

        [Fact]
        public void SavedIrradianceCalibrationIsLoadedAndGivesTheLampBackInIrradianceMode()
        {
            TakeDarkThenLight();
            string file = Path.Combine(dir, "irradiance.txt");
            AnswerFileDialog(file);
            // The saved calibration must hold one line per pixel, 2048 in all.
            Click("barButtonItem3_ItemClick");
            Assert.Equal(2048, File.ReadAllLines(file).Length);

            // The saved file is given to the calibration editor and its check box ticked before
            // the mode switch and the reading.
            Field<ButtonEdit>("buttonEdit1").EditValue = file;
            Field<CheckEdit>("checkEdit1").Checked = true;
            Mode("irradiance");
            Single();

            // Illuminant A, the reference lamp, is 100 at 560 nm.
            double[] wavelength = form.MorphoControl.GetWavelength(0, 0);
            // The first pixel at or above 560 nm; FindIndex gives -1 if there is none, and the
            // next index then fails.
            int at560 = Array.FindIndex(wavelength, w => w >= 560);
            // Within 5 of 100 at that pixel, in the live series of the spectrum view.
            Assert.InRange(Values(ViewField<AxTChart>(View, "chart"), 3)[at560], 95, 105);
        }

        [Fact]
        public void ExcelExportWritesTheSelectedChromaRows()
        {
            Click("cieView_ItemClick");
            Single();
            // The first chroma row is clicked so that it is selected before the export.
            ClickRow(ViewField<DevExpress.XtraGrid.GridControl>(View, "CIESet"), 0);
            string file = Path.Combine(dir, "chroma.xlsx");
            AnswerFileDialog(file);

            Click("barButtonItem8_ItemClick");

            // The written file is read as text lines: a header and one row, separated by tabs.
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("SeriesName\tSpectrometer\tX\tY\tZ", lines[0]);
            Assert.StartsWith("FX00000001\tFX", lines[1]);
            // each name of the header stands over its value
            string[] header = lines[0].Split('\t'), values = lines[1].Split('\t');
            DataRow row = ViewField<DataTable>(View, "cieTable").Rows[0];
            // Each checked name is looked up in the header, so the test does not depend on column
            // positions; a missing name gives -1 and an index error.
            foreach (string name in new[] { "RA", "R1", "R15", "DC", "CCT" })
                Assert.Equal(row[name].ToString(), values[Array.IndexOf(header, name)]);
        }

        [Fact]
        public void RamanActionShowsTheShiftRangeTheUserSet()
        {
            Click("roman_ItemClick");
            Click("addRaman_ItemClick");
            // Start is set through its editor value; End goes a different way, typed into the
            // ribbon text box.
            Field<BarEditItem>("rstart").EditValue = 500;
            // End typed into the ribbon, with no Enter, then Action clicked
            ToolStripControlHost endItem = Controls(form).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripControlHost>())
                .Single(h => h.Control.Controls[0].Text == "End");
            // The host's control holds a label captioned End as its first child and the editor as
            // its second.
            Control end = endItem.Control.Controls[1];
            end.Focus();
            end.Controls.OfType<TextBox>().Single().Text = "3000";
            // Action is found among the items of the same tool strip as the End editor and clicked
            // without Enter being pressed.
            endItem.Owner.Items.Cast<ToolStripItem>().Single(i => i.Text == "Action").PerformClick();
            Single();

            AxTChart chart = ViewField<AxTChart>(View, "chart");
            Assert.Equal(new[] { 500.0, 3000 }, new[] { chart.Axis.Bottom.Minimum, chart.Axis.Bottom.Maximum });
        }

        [Fact]
        public void ARamanCurveTakenAsBackgroundAndBackToNoneClearsTheBackground()
        {
            Click("roman_ItemClick");
            Click("addRaman_ItemClick");
            Single();
            Raise("AddS_Click", null, EventArgs.Empty);
            Control raman = View;
            // The series just added is the last row of the view's series table.
            DataRow added = ViewField<DataTable>(raman, "seriesTable").Rows.Cast<DataRow>().Last();
            // The pattern index is read before the state changes, and the same index is checked
            // after each.
            int pattern = Field<int>("measurementPatternIndex");
            Action<string> state = value =>
            {
                added["State"] = value;
                // Sets State in the row, then calls the view's change handler with the column name
                // and the row's ID, as a grid edit would.
                raman.GetType().GetMethod("SeriesViewCellValueChanged").Invoke(raman, new object[] { "State", Convert.ToInt32(added["ID"]) });
            };

            state("LightBK");
            Assert.True(form.MorphoControl.IsSetLightBK(pattern));
            state("None");
            Assert.False(form.MorphoControl.IsSetLightBK(pattern));
        }

        [Fact]
        public void TransposeWritesAnAutoSaveFileAsOneRowPerWavelengthBesideIt()
        {
            // The file name and lines follow the form's auto-save layout: a first line of
            // wavelengths, then for each of two readings a line with its time, followed by a line
            // of its counts.
            string file = Path.Combine(dir, "FX00000001_2026-12-15 10-00-00 000.txt");
            File.WriteAllText(file, "400.5 401 401.5 \r\n2026-12-15 10:00:00 100\r\n10 20 30 \r\n2026-12-15 10:00:01 100\r\n11 21 31 \r\n");
            AnswerFileDialog(file);
            // A Tip window appears during the transpose and is closed as soon as it shows.
            WhenShown(f => f.Text == "Tip", f => f.Close());

            Click("barButtonItem11_ItemClick");

            string[] lines = File.ReadAllLines(Path.Combine(dir, "T_FX00000001_2026-12-15 10-00-00 000.txt"));
            // After the first line, each line starts with a wavelength followed by that
            // wavelength's count from each reading and a trailing tab, e.g. 400.5 gives
            // "400.5\t10\t11\t".
            Assert.Equal(new[] { "400.5\t10\t11\t", "401\t20\t21\t", "401.5\t30\t31\t" }, lines.Skip(1).Take(3));
        }
    }
}
