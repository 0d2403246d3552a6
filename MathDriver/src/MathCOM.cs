/*
 * Declares the COM dispatch interface of the spectral maths library. Clients bind to it by its
 * fixed GUID and by DispIds 1 to 14. Most methods take parallel wavelength and count arrays and
 * return a value or an array. Two setters take the baseline parameters, and FitStandard works on
 * lists of string rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MathDriver
{
    /// <summary>
    /// Late-bound COM clients bind to this GUID and to each DispId number. Renumbering or reusing
    /// them breaks existing callers even if the method names stay the same.
    /// </summary>
    [Guid("05D6F01F-C52D-4f87-85A7-E850102FA378")]
    [ComVisible(true)]
    public interface MathCOM
    {

        [DispId(1)]
        double[] GetCie1931XYZ(double[] WaveLengths, double[] Counts);
        [DispId(2)]
        double[] GetCie1931xyz(double[] WaveLengths, double[] Counts);

        [DispId(3)]
        double GetCCT(double[] WaveLengths, double[] Counts);

        [DispId(4)]
        double GetGeneralCRI(double[] WaveLengths, double[] Counts);
        [DispId(5)]
        double[] GetSpecialCRI(double[] WaveLengths, double[] Counts);

        [DispId(6)]
        double[] SearchPeaks(double[] Wavelengths, double[] Counts);
        [DispId(7)]
        double[] GetPWH(double[] Wavelengths, double[] Counts);

        [DispId(8)]
        double[] PeaksScope(double[] Wavelengths, double[] Counts);

        [DispId(9)]
        void SetBaseLineGain(double value);

        [DispId(10)]
        void SetBaseLine(double value);

        [DispId(11)]
        double[] SearchPeaks2(double[] Wavelengths, double[] Counts, int scope, int k);

        [DispId(12)]
        double[] GetPWH2(double[] Wavelengths, double[] Counts, int scope, int k);

        [DispId(13)]
        List<string[]> FitStandard(List<string[]> Sample, List<string[]> Standard, int PeaksNumRange, double PeaksRange);

        [DispId(14)]
        int[] getPeaksPixel2(double[] Wavelengths, double[] Counts, int scope, int k);




    }
}
