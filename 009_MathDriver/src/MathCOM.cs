using System;
using System.Collections.Generic;

namespace MathDriver
{
    public partial class Math : MathCOM
    {
        OpticsCalculate_1931_Version1000 opticsCalculate_1931_Version1000 = new OpticsCalculate_1931_Version1000();
        SearchPeaks searchPeaks = new SearchPeaks();
        SearchPeaks2 searchPeaks2 = new SearchPeaks2();
        /// <summary>
        /// Appends to index and closestval every position whose distance to val equals the smallest
        /// distance, so ties all come back. Entries already in the lists are kept. For x = {1, 3,
        /// 5} and val = 2 the distances are 1, 1, 3, giving indices 0 and 1.
        /// </summary>
        private void CalcVal(double[] x, double val, ref List<int> index,ref List<double> closestval)
        {
            int i;
            int Num = x.Length;
            double[] CounterParts_temp = new double[Num];
            for (i = 0;i < Num; i++)
            {
                CounterParts_temp[i] = System.Math.Abs(x[i] - val);
            }
            for (i = 0;i < Num;i++)
            {
                if (CounterParts_temp[i] - findArrayMin(CounterParts_temp)==0)
                {
                    index.Add(i);
                    closestval.Add(x[i]);
                }
            }
        }
        private double findArrayMin(double[] Counts)
        {
            // An empty array returns this starting value.
            double minNum = 10000000000000000.0;
            int length = Counts.Length;
            for (int i = 0; i < length; i++)
            {
                if (Counts[i] < minNum)
                {
                    minNum = Counts[i];
                }
            }

            return minNum;
        }
    }
}
