/*
 * Turns raw frames into an averaged, smoothed spectrum. SetCounts copies each frame into
 * countsRaw, optionally minus a background. DataProcessor then adds it, divided by Average, into
 * countss. Once Average frames are in, DataProcessor_WindowsOfBox copies the sum to counts,
 * applies a centred moving average and clips at 65535. GetSpectrum returns counts, which therefore
 * changes only once per block of Average frames; these array fields are separate from Processor's
 * same-named private ones.
 */
using System;

namespace SolbeRa
{
    class Spectrum : Processor
    {
        private Int32 numberOfPixels;
        /// <summary>
        /// Position of the next frame in the current averaging block, from 1 to Average; 1 means
        /// countss is cleared before adding.
        /// </summary>
        private Int32 averageIndex;
        private Double[] countsRaw;
        private Double[] wavelength;
        private Double[] counts;
        private Double[] countss;

        public Int32 NumberOfPixels
        {
            get
            {
                return numberOfPixels;
            }
            set
            {
                numberOfPixels = value;
            }
        }

        public Double[] CountsRaw
        {
            get
            {
                return countsRaw;
            }
            set
            {
                countsRaw = value;
            }
        }

        public Double[] Wavelength
        {
            get
            {
                return wavelength;
            }
            set
            {
                wavelength = value;
            }
        }

        public Double[] Counts
        {
            get
            {
                return counts;
            }
            set
            {
                counts = value;
            }
        }

        public Double[] Countss
        {
            get
            {
                return countss;
            }
            set
            {
                countss = value;
            }
        }

        public Spectrum(Int32 number) : base(number)
        {
            SetPixels(number);
            averageIndex = 1;
        }

        override public void SetPixels(Int32 number)
        {
            NumberOfPixels = number;
            CountsRaw = new Double[numberOfPixels];
            Wavelength = new Double[numberOfPixels];
            Counts = new Double[numberOfPixels];
            Countss = new Double[numberOfPixels];
        }

        override public Double[] GetWavelength()
        {
            return wavelength;
        }


        override public void SetWavelength(Double[] w)
        {
            for (Int32 i = 0; i < numberOfPixels; i++)
                wavelength[i] = w[i];
        }

        /// <summary>
        /// With withoutBK, the background is the mean of c[0] to c[4], subtracted with negatives
        /// set to 0. For example, first pixels 100, 102, 98, 100, 100 give 100, so 350 becomes 250
        /// and 95 becomes 0. c must hold at least numberOfPixels values.
        /// </summary>
        override public void SetCounts(Double[] c, Boolean withoutBK)
        {
            if (!withoutBK)
            {
                for (Int32 i = 0; i < numberOfPixels; i++)
                {
                    countsRaw[i] = c[i];
                }
                DataProcessor();
            }
            else
            {
                Double BK = (c[0] + c[1] + c[2] + c[3] + c[4]) / 5;
                for (Int32 i = 0; i < numberOfPixels; i++)
                {
                    if (c[i] - BK < 0)	//avoid negative numbers
                    {
                        countsRaw[i] = 0;
                    }
                    else
                        countsRaw[i] = c[i] - BK;
                }
                DataProcessor();
            }
        }	//checked

        /// <summary>
        /// With Average 3, frames 1 and 2 only accumulate; frame 3 raises averageIndex to 4, which
        /// resets it to 1 and publishes. Each frame is divided by Average as it stands at arrival,
        /// and countsRaw is zeroed afterwards.
        /// </summary>
        private void DataProcessor()
        {
            if (averageIndex == 1)
            {
                for (Int32 i = 0; i < numberOfPixels; i++)
                {
                    countss[i] = 0.0;
                }
            }
            for (Int32 i = 0; i < numberOfPixels; i++)
            {
                countss[i] += (countsRaw[i] / Average);
            }
            averageIndex++;
            if (averageIndex > Average)
            {
                averageIndex = 1;
                DataProcessor_WindowsOfBox();
            }
            for (Int32 i = 0; i < numberOfPixels; i++)
            {
                countsRaw[i] = 0.0;
            }
        }

        /// <summary>
        /// For half-width w, middle pixels average counts[i − w] to counts[i + w] over 2w + 1
        /// values through a running sum; near the ends the window is cut off and the divisor
        /// shrinks to match. With w = 2 and 10 pixels: pixel 0 averages 0..2, pixel 1 averages
        /// 0..3, pixel 2 averages 0..4, pixel 3 averages 1..5, pixel 8 averages 6..9 and pixel 9
        /// averages 7..9.
        /// </summary>
        private void DataProcessor_WindowsOfBox()
        {
            for (Int32 i = 0; i < numberOfPixels; i++)
            {
                counts[i] = countss[i];
            }
            if (WindowsOfBox > 0)
            {
                Double[] tempCounts = new Double[numberOfPixels];
                Double tempSum = 0.0;
                Int32 Divisor = 2 * WindowsOfBox;
                for (Int32 i = 0; i < WindowsOfBox + 1; i++)
                {
                    tempSum += counts[i];
                }
                tempCounts[0] = tempSum / (WindowsOfBox + 1);
                for (Int32 i = 1; i < WindowsOfBox + 1; i++)
                {
                    tempSum += counts[WindowsOfBox + i];
                    tempCounts[i] = tempSum / (WindowsOfBox + 1 + i);
                }
                for (Int32 i = WindowsOfBox + 1; i < (numberOfPixels - WindowsOfBox); i++)
                {
                    tempSum = tempSum - counts[i - WindowsOfBox - 1] + counts[i + WindowsOfBox];
                    // tempCounts starts zeroed, so += here stores the window mean directly.
                    tempCounts[i] += (tempSum / (Divisor + 1));
                }
                for (Int32 i = numberOfPixels - WindowsOfBox; i < numberOfPixels; i++)
                {
                    tempSum -= counts[i - WindowsOfBox - 1];
                    tempCounts[i] = tempSum / (numberOfPixels - i + WindowsOfBox);
                }
                for (Int32 i = 0; i < numberOfPixels; i++)
                {
                    counts[i] = tempCounts[i];
                }
            }
            for (Int32 i = 0; i < numberOfPixels; i++)
            {
                if (counts[i] > 65535)
                    counts[i] = 65535;
            }
        }	//checked

        override public Double[] GetSpectrum()
        {
            return counts;
        }
    }
}
