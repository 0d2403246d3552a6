using System;
using System.Linq;

namespace ElviTro.OperationModes
{
    /// <summary>
    /// Turns a sample into a percentage against dark background and light-source reference spectra,
    /// element by element.
    /// </summary>
    public class AMode : OperationMode
    {
        double[] BKCounts;
        double[] LSCounts;

        /// <summary>
        /// Both arrays are copied, so later changes to the caller's arrays do not affect results; a
        /// null argument leaves that field null.
        /// </summary>
        public AMode(double[] BKCounts, double[] LSCounts)
        {
            if (BKCounts != null) // check to see if parameter "BKCounts" is null, "null" means, the parameter is invalid
            {
                this.BKCounts = new double[BKCounts.Count()]; // needs to initiate double array "this.BKCounts"
                for (int i = 0; i < BKCounts.Count(); i++) // using a "for" loop to go through the whole parameter "BKCounts" 
                    this.BKCounts[i] = BKCounts[i]; // reading each element of parameter "BKCounts" and writing into "this.BKCount"
            }

            if (LSCounts != null) // check to see if parameter "LSCounts" is null, "null" means, the parameter is invalid
            {
                this.LSCounts = new double[LSCounts.Count()]; // needs to initiate double array "this.LSCounts"
                for (int i = 0; i < LSCounts.Count(); i++) // using a "for" loop to go through the whole parameter "LSCounts" 
                    this.LSCounts[i] = LSCounts[i]; // reading each element of parameter "LSCounts" and writing into "this.LSCounts"
            }
        }

        /// <summary>
        /// Example: sample 60, background 10, light source 110 gives 100 * (1 - 50/100) = 50.
        /// </summary>
        public override double[] GetModeCounts(double[] sample)
        {
            try
            {
                if (sample != null) // check to see if parameter "sample" is null, "null" means, the parameter is invalid
                {
                    // Without both references no ratio can be formed, so the sample is returned
                    // unchanged.
                    if (BKCounts != null && LSCounts != null) // check to see if "this.BKCounts" and "this.LSCounts" are null, "null" means, the parameter is invalid
                    {
                        int count = sample.Length; // get the total number of "sample"
                        double[] ratio = new double[count]; // initiate parameter "ratio" with "count" number of elements

                        // The loop runs over the sample length, so shorter reference arrays throw
                        // and the catch returns the raw sample.
                        for (int i = 0; i < count; i++) // using a "for" loop to go through the whole parameter "sample" with "count" number of items
                        {
                            // Equal background and light-source counts would divide by zero, so
                            // that point is reported as 0.
                            if (LSCounts[i] - BKCounts[i] != 0) // check to see it the "denominator" of the formula is "0" or not
                                ratio[i] = 100.0 * (1.0 - (sample[i] - BKCounts[i]) / (LSCounts[i] - BKCounts[i])); // the calculation is only done when the "denominator" is not zero
                            else // if the "denominator" is "0"
                                ratio[i] = 0.0; // simply make the "ratio" to be zero
                        }
                        return ratio; // return the "ratio" array
                    }
                    else
                        return sample;
                }
                else
                    return sample;
            }
            catch
            {
                // Any failure returns the input array itself, not a copy, so callers cannot tell a
                // processed result from a fallback.
                return sample;
            }
        }
    }
}
