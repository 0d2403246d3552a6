using System.Linq;

namespace ElviTro.OperationModes
{
    /// <summary>
    /// Subtracts stored dark background counts from each sample point.
    /// </summary>
    public class MBKMode:OperationMode
    {
        double[] BKCounts;

        /// <summary>
        /// The background is copied, so later changes to the caller's array are not seen; null
        /// leaves no background.
        /// </summary>
        public MBKMode(double[] BKCounts)
        {
            if (BKCounts != null) // check to see if parameter "BKCounts" is null, "null" means, the parameter is invalid
            {
                this.BKCounts = new double[BKCounts.Count()]; // needs to initiate double array "this.BKCounts"
                for (int i = 0; i < BKCounts.Count(); i++) // using a "for" loop to go through the whole parameter "BKCounts" 
                    this.BKCounts[i] = BKCounts[i]; // reading each element of parameter "BKCounts" and writting into "this.BKCount"
            }
        }

        /// <summary>
        /// Example: sample 120 with background 20 gives 100; negative results are kept as they are.
        /// </summary>
        public override double[] GetModeCounts(double[] sample)
        {
            try
            {
                if (sample != null) // check to see if parameter "sample" is null, "null" means, the parameter is invalid
                {
                    // With no background the sample is returned unchanged.
                    if (BKCounts != null) // check to see if "this.BKCounts" is null, "null" means, the parameter is invalid
                    {
                        int count = sample.Length; // get the total number of "sample"
                        double[] mod = new double[count]; // initiate parameter "mod" with "count" number of elements

                        // A background array shorter than the sample throws, and the catch then
                        // returns the raw sample.
                        for (int i = 0; i < count; i++) // using a "for" loop to go through the whole parameter "sample" with "count" number of elements
                        {
                            mod[i] = sample[i] - BKCounts[i]; // subtract each value of "BKCounts" from the corresponding value of "sample"
                        }
                        return mod; // return counts array from which the "BKCounts" was subtracted
                    }
                    else
                        return sample;
                }
                else
                    return sample;
            }
            catch
            {
                // Returns the input array itself, not a copy.
                return sample;
            }
        }
    }
}
