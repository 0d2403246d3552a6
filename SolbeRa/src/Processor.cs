/*
 * Base for per-spectrometer data consumers: the spectrometer calls SetCounts and SetWavelength on
 * each registered processor, and readers fetch results with GetSpectrum and GetWavelength. Here
 * those setters do nothing and the getters return zero-filled arrays sized in the constructor, so
 * a subclass must override them to hold data.
 */
using System;

namespace SolbeRa
{
    class Processor
    {
        private Int32 numberOfPixels;
        private Int32 average;
        private Int32 windowsOfBox;
        private Double[] counts;
        private Double[] wavelength;

        public Int32 Average
        {
            get
            {
                return average;
            }
            set
            {
                average = value;
            }
        }

        public Int32 WindowsOfBox
        {
            get
            {
                return windowsOfBox;
            }
            set
            {
                windowsOfBox = value;
            }
        }

		public Processor(Int32 number)
        {
            numberOfPixels = number;
            average = 1;
            windowsOfBox = 0;
            counts = new Double[numberOfPixels];
            wavelength = new Double[numberOfPixels];
        }

        virtual public void SetPixels(Int32 number)
        {
        }

        virtual public void SetCounts(Double[] c, Boolean withoutBK)
        { }

        virtual public void SetWavelength(Double[] w)
        {
        }

        virtual public Double[] GetSpectrum()
        {
            return counts;
        }

        virtual public Double[] GetWavelength()
        {
            return wavelength;
        }

        /// <summary>
        /// Zero or negative values are ignored; the Average property setter has no such check.
        /// </summary>
        public void SetAverage(Int32 ave)
        {
            if (ave > 0)
                average = ave;
        }

        /// <summary>
        /// Accepts 0 up to numberOfPixels / 2 − 2 (0 to 1022 for 2048 pixels), using the pixel
        /// count given to the constructor. Other values leave the window unchanged.
        /// </summary>
        public void SetWindowsOfBox(Int32 bx)
        {
            if (bx > -1 && bx < (numberOfPixels / 2 - 1))
                windowsOfBox = bx;
        }

        virtual public String GetRGB()
        {
            return "";
        }

        virtual public Int32 GetMainWavelength()
        {
            return 0;
        }

    }
}
