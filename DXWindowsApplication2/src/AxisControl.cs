namespace DXWindowsApplication2
{
    using AxTeeChart;
    using System;
    
    /// <summary>
    /// Wraps the left (Y) and bottom (X) axes of a TeeChart control and tracks a detect mode. Each
    /// Set*Mode call sets the mode, the Y title and that mode's fixed Y range. The SetXRange,
    /// SetYRange and SetXYRange methods set explicit bounds and pick a tick step from the span. The
    /// two default-range methods restore stored bounds.
    /// </summary>
    internal class AxisControl
    {
        private AxTChart chart;
        /// <summary>
        /// Starts as Origin, so GetMode and GetYDefaultRange report Origin values before any
        /// Set*Mode call, even though the constructor does not touch the chart's axes.
        /// </summary>
        private DetectMode detectMode = DetectMode.Origin;
        /// <summary>
        /// Each range array holds a fixed { minimum, maximum } pair for one mode. They are written
        /// only in the constructor, so each mode always restores the same Y bounds.
        /// </summary>
        private double[] rangeOriginState;
        private double[] rangeWithoutBKState;
        private double[] rangeRTState;
        private double[] rangeAState;
        private double[] rangeAbState;
        private double[] rangeIrState;
        /// <summary>
        /// The property stores the caller's array reference, so later changes the caller makes to
        /// that array show up when SetXDefaultRange runs.
        /// </summary>
        private double[] xDefaultRange;
        public double[] XDefaultRange
        {
            get
            {
                return this.xDefaultRange;
            }
            set
            {
                this.xDefaultRange = value;
            }
        }

        public AxisControl(AxTChart cc)
        {
            this.chart = cc;
            this.rangeOriginState = new double[] { -1000.0, 65535.0 };
            this.rangeWithoutBKState = new double[] { -500.0, 65535.0 };
            this.rangeRTState = new double[] { -10.0, 110.0 };
            this.rangeAState = new double[] { -10.0, 110.0 };
            this.rangeAbState = new double[] { -0.5, 2.0 };
            this.rangeIrState = new double[] { -100.0, 1000.0 };
            // Both elements start at zero, so SetXDefaultRange called before any assignment sets
            // the bottom axis to 0..0 with a step of 0.
            this.xDefaultRange = new double[2];
        }

        public string GetLeftAxisLabel()
        {
            // Takes the text before the first space of the Y title, so "Counts [a.u.]" gives
            // "Counts". A title with no space comes back whole.
            return this.chart.Axis.Left.Title.Caption.Split(new char[] { ' ' })[0];
        }

        /// <summary>
        /// Maps the mode to a display name. A mode with no case here falls through and returns the
        /// empty string.
        /// </summary>
        public string GetMode()
        {
            string str = "";
            switch (this.detectMode)
            {
                case DetectMode.Origin:
                    return "Normal";

                case DetectMode.mBK:
                    return "WithoutBK";

                case DetectMode.R:
                    return "Reflection";

                case DetectMode.T:
                    return "Transmission";

                case DetectMode.A:
                    return "Absorb";

                case DetectMode.Ab:
                    return "Absorptance";

                case DetectMode.Ir:
                    return "Irradiance";
            }
            return str;
        }

        public DetectMode GetDetectMode()
        {
            return this.detectMode;
        }

        public double[] GetXDefaultRange()
        {
            return this.xDefaultRange;
        }

        public double[] GetXRange()
        {
            // Reads the live bottom-axis bounds into a new array, so the result reflects the last
            // SetXRange or default call rather than xDefaultRange.
            return new double[] { this.chart.Axis.Bottom.Minimum, this.chart.Axis.Bottom.Maximum };
        }

        /// <summary>
        /// Copies the mode's stored pair into a fresh array, so callers cannot alter the stored
        /// ranges. R and T share one range. An unlisted mode returns { 0, 0 }.
        /// </summary>
        public double[] GetYDefaultRange()
        {
            double[] numArray = new double[2];
            switch (this.detectMode)
            {
                case DetectMode.Origin:
                    for (int j = 0; j < 2; j++)
                    {
                        numArray[j] = this.rangeOriginState[j];
                    }
                    break;

                case DetectMode.mBK:
                    for (int k = 0; k < 2; k++)
                    {
                        numArray[k] = this.rangeWithoutBKState[k];
                    }
                    break;

                case DetectMode.R:
                case DetectMode.T:
                    for (int m = 0; m < 2; m++)
                    {
                        numArray[m] = this.rangeRTState[m];
                    }
                    break;

                case DetectMode.A:
                    for (int n = 0; n < 2; n++)
                    {
                        numArray[n] = this.rangeAState[n];
                    }
                    break;

                case DetectMode.Ab:
                    for (int num5 = 0; num5 < 2; num5++)
                    {
                        numArray[num5] = this.rangeAbState[num5];
                    }
                    break;

                case DetectMode.Ir:
                    for (int num6 = 0; num6 < 2; num6++)
                    {
                        numArray[num6] = this.rangeIrState[num6];
                    }
                    break;
            }
            return numArray;
        }

        public double[] GetYRange()
        {
            return new double[] { this.chart.Axis.Left.Minimum, this.chart.Axis.Left.Maximum };
        }

        private void SetAbStateRange()
        {
            this.chart.Axis.Left.SetMinMax(this.rangeAbState[0], this.rangeAbState[1]);
            // The span of -0.5..2.0 with a step of 0.25 gives 10 tick intervals.
            this.SetChartYIncrement(0.25);
        }

        private void SetAStateRange()
        {
            this.chart.Axis.Left.SetMinMax(this.rangeAState[0], this.rangeAState[1]);
            this.SetChartYIncrement(10.0);
        }

        /// <summary>
        /// Each Set*Mode method assigns detectMode first, because SetYDefaultRange switches on it
        /// to apply the range again.
        /// </summary>
        public void SetAbMode()
        {
            this.detectMode = DetectMode.Ab;
            this.chart.Axis.Left.Title.Caption = "Absorptance [a.u.]";
            this.SetAbStateRange();
            this.SetYDefaultRange();
        }

        public void SetAMode()
        {
            this.detectMode = DetectMode.A;
            this.chart.Axis.Left.Title.Caption = "Absorbance [%]";
            this.SetAStateRange();
            this.SetYDefaultRange();
        }

        /// <summary>
        /// Public, so a caller can override the step that SetXIncrement chose after any range call.
        /// </summary>
        public void SetChartXIncrement(double increment)
        {
            this.chart.Axis.Bottom.Increment = increment;
        }

        public void SetChartYIncrement(double increment)
        {
            this.chart.Axis.Left.Increment = increment;
        }

        private void SetIrStateRange()
        {
            this.chart.Axis.Left.SetMinMax(this.rangeIrState[0], this.rangeIrState[1]);
            this.SetChartYIncrement(100.0);
        }

        public void SetIrMode()
        {
            this.detectMode = DetectMode.Ir;
            this.chart.Axis.Left.Title.Caption = "Irradiance [μw/(cm*cm*nm)]";
            this.SetIrStateRange();
            this.SetYDefaultRange();
        }

        public void SetMBKMode()
        {
            this.detectMode = DetectMode.mBK;
            this.chart.Axis.Left.Title.Caption = "Counts [a.u.]";
            this.SetWithoutBKStateRange();
            this.SetYDefaultRange();
        }

        public void SetOriginMode()
        {
            this.detectMode = DetectMode.Origin;
            this.chart.Axis.Left.Title.Caption = "Counts [a.u.]";
            this.SetOriginRange();
            this.SetYDefaultRange();
        }

        private void SetOriginRange()
        {
            this.chart.Axis.Left.SetMinMax(this.rangeOriginState[0], this.rangeOriginState[1]);
            this.SetChartYIncrement(5000.0);
        }

        public void SetRMode()
        {
            this.detectMode = DetectMode.R;
            this.chart.Axis.Left.Title.Caption = "Reflectivity [%]";
            this.SetRTStateRange();
            this.SetYDefaultRange();
        }

        private void SetRTStateRange()
        {
            this.chart.Axis.Left.SetMinMax(this.rangeRTState[0], this.rangeRTState[1]);
            this.SetChartYIncrement(10.0);
        }

        public void SetTMode()
        {
            this.detectMode = DetectMode.T;
            this.chart.Axis.Left.Title.Caption = "Transmittance [%]";
            this.SetRTStateRange();
            this.SetYDefaultRange();
        }

        public void SetXDefaultRange()
        {
            this.chart.Axis.Bottom.SetMinMax(this.xDefaultRange[0], this.xDefaultRange[1]);
            this.SetXIncrement(this.xDefaultRange[0], this.xDefaultRange[1]);
        }

        /// <summary>
        /// Chooses a rounded step from the span in four bands, giving roughly 10 to 15 intervals.
        /// For example, a span of 4500 gives (int)3 * 100 = 300, a span of 1000 gives (int)6.67 *
        /// 10 = 60, a span of 100 gives 6, and a span of 20 gives 2.0.
        /// </summary>
        private void SetXIncrement(double xMin, double xMax)
        {
            if ((xMax - xMin) > 3000.0)
            {
                // 0x64 is 100, so wide spans get steps that are multiples of 100.
                int increment = ((int)((xMax - xMin) / 1500.0)) * 0x64;
                this.SetChartXIncrement((double)increment);
            }
            else if ((xMax - xMin) > 300.0)
            {
                int num2 = ((int)((xMax - xMin) / 150.0)) * 10;
                this.SetChartXIncrement((double)num2);
            }
            else if ((xMax - xMin) > 30.0)
            {
                int num3 = (int)((xMax - xMin) / 15.0);
                this.SetChartXIncrement((double)num3);
            }
            else
            {
                // Only this narrowest band keeps a fractional step, giving exactly 10 intervals.
                this.SetChartXIncrement((xMax - xMin) / 10.0);
            }
        }

        public void SetXRange(double xMin, double xMax)
        {
            // Equal bounds are ignored, leaving the axis and its step unchanged.
            if (xMin != xMax)
            {
                this.chart.Axis.Bottom.SetMinMax(xMin, xMax);
                this.SetXIncrement(xMin, xMax);
            }
        }

        public void SetXYRange(double xMin, double xMax, double yMin, double yMax)
        {
            // If either pair has equal bounds, neither axis is changed.
            if ((xMin != xMax) && (yMin != yMax))
            {
                this.chart.Axis.Bottom.SetMinMax(xMin, xMax);
                this.chart.Axis.Left.SetMinMax(yMin, yMax);
                this.SetXIncrement(xMin, xMax);
                this.SetYIncrement(yMin, yMax);
            }
        }

        /// <summary>
        /// Puts the Y axis back to the current mode's fixed range and fixed step, for example after
        /// SetYRange zoomed in. An unlisted mode changes nothing.
        /// </summary>
        public void SetYDefaultRange()
        {
            switch (this.detectMode)
            {
                case DetectMode.Origin:
                    this.SetOriginRange();
                    break;

                case DetectMode.mBK:
                    this.SetWithoutBKStateRange();
                    break;

                case DetectMode.R:
                case DetectMode.T:
                    this.SetRTStateRange();
                    break;

                case DetectMode.A:
                    this.SetAStateRange();
                    break;

                case DetectMode.Ab:
                    this.SetAbStateRange();
                    break;

                case DetectMode.Ir:
                    this.SetIrStateRange();
                    break;
            }
        }

        /// <summary>
        /// Works like SetXIncrement but aims at about 13 intervals, in five bands. The Origin span
        /// of 66535 gives (int)5.12 * 1000 = 5000, which matches SetOriginRange. The R/T span of
        /// 120 gives (int)9.23 = 9. The Ir span of 1100 gives (int)8.46 * 10 = 80.
        /// </summary>
        private void SetYIncrement(double yMin, double yMax)
        {
            if ((yMax - yMin) > 26000.0)
            {
                // 0x3e8 is 1000, so spans over 26000 get steps that are multiples of 1000.
                int increment = ((int)((yMax - yMin) / 13000.0)) * 0x3e8;
                this.SetChartYIncrement((double)increment);
            }
            else if ((yMax - yMin) > 2600.0)
            {
                int num2 = ((int)((yMax - yMin) / 1300.0)) * 100;
                this.SetChartYIncrement((double)num2);
            }
            else if ((yMax - yMin) > 260.0)
            {
                int num3 = ((int)((yMax - yMin) / 130.0)) * 10;
                this.SetChartYIncrement((double)num3);
            }
            else if ((yMax - yMin) > 26.0)
            {
                int num4 = (int)((yMax - yMin) / 13.0);
                this.SetChartYIncrement((double)num4);
            }
            else
            {
                // Spans of 26 or less get a fractional step. The Ab span of 2.5 gives about 0.192
                // here, unlike the fixed 0.25 that SetAbStateRange uses.
                this.SetChartYIncrement((yMax - yMin) / 13.0);
            }
        }

        public void SetYRange(double yMin, double yMax)
        {
            // As in SetXRange, equal bounds leave the Y axis untouched.
            if (yMin != yMax)
            {
                this.chart.Axis.Left.SetMinMax(yMin, yMax);
                this.SetYIncrement(yMin, yMax);
            }
        }

        /// <summary>
        /// Uses the same 5000 step as Origin, although the lower bound is -500 instead of -1000.
        /// </summary>
        private void SetWithoutBKStateRange()
        {
            this.chart.Axis.Left.SetMinMax(this.rangeWithoutBKState[0], this.rangeWithoutBKState[1]);
            this.SetChartYIncrement(5000.0);
        }
    }
}
