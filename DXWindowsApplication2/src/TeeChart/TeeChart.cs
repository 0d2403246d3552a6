/*
 * Declares the COM interfaces through which the program drives a TeeChart control, with no
 * implementations. IAxes hands out the left and bottom IAxis, each with a range, a title and
 * pixel-conversion methods. ICanvas draws text and arrows using its brush, pen and font. IExport
 * copies or saves the chart and returns one exporter per image format. IPanel and ILegend set the
 * background, margins and legend placement, and where a property has both a getter and a setter
 * they share one DispId.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

// Resolution for "Error CS0169: The field ... is never used" compiler warnings:
//   The Primary Interop Assemblies contain fields that are never assigned to.
#pragma warning disable 0169

namespace TeeChart
{
    /// <summary>
    /// Only two axes are declared: Left under DispId 1 and Bottom under DispId 4.
    /// </summary>
    [ComImport]
    [Guid("9814A73B-6CB9-49F5-8BCE-63DBBDC1FEEE")]
    public interface IAxes
    {
        IAxis Left
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IAxis Bottom
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [Guid("3139408B-67FA-4E6A-9347-DEB78BBFBB38")]
    public interface IAxis
    {
        double Increment
        {
            [DispId(9)]
            get;
            [param: In]
            [DispId(9)]
            set;
        }

        bool Inverted
        {
            [DispId(10)]
            get;
            [DispId(10)]
            [param: In]
            set;
        }

        /// <summary>
        /// Minimum and Maximum can be written separately, while SetMinMax sets both in one call.
        /// </summary>
        double Maximum
        {
            [DispId(19)]
            get;
            [param: In]
            [DispId(19)]
            set;
        }

        double Minimum
        {
            [DispId(20)]
            get;
            [DispId(20)]
            [param: In]
            set;
        }

        IAxisTitle Title
        {
            [DispId(30)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Converts an axis value to a pixel coordinate: an int X here, and an int Y in
        /// CalcYPosValue. CalcPosPoint goes the other way, from an int pixel back to a double value
        /// on the axis.
        /// </summary>
        [DispId(40)]
        int CalcXPosValue([In] double SomeValue);

        [DispId(41)]
        int CalcYPosValue([In] double SomeValue);

        [DispId(44)]
        double CalcPosPoint([In] int SomeValue);

        [DispId(53)]
        void SetMinMax([In] double AMin, [In] double AMax);
    }

    [ComImport]
    [Guid("567A8B98-496C-4698-86F4-9DE89E73E304")]
    public interface IAxisTitle
    {
        string Caption
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            set;
        }
    }
    [ComImport]
    [Guid("7FB32052-8E1A-46F2-857C-CA57A8C7257F")]
    public interface IBMPExport : IExportFormat
    {
        [DispId(13)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string FileName);
    }

    [Guid("3BDF2882-CA3B-4CAE-8441-CFF6F7479F73")]
    [ComImport]
    public interface IBrush
    {
        /// <summary>
        /// Colour as an unsigned 32-bit value. A System.Drawing.Color needs converting, for
        /// instance with ColorTranslator.ToOle cast to uint, which puts red in the low byte so that
        /// Color.Red gives 255.
        /// </summary>
        uint Color
        {
            [DispId(1)]
            get;
            [DispId(1)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// All drawing methods take integer coordinates. Arrow draws from (X0, Y0) to (X1, Y1) with a
    /// head HeadWidth wide and HeadHeight tall.
    /// </summary>
    [ComImport]
    [Guid("9768D8BE-CEDC-409E-A8BE-D03E41822F42")]
    public interface ICanvas
    {
        IBrush Brush
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IPen Pen
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IChartFont Font
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9)]
        void TextOut([In] int X, [In] int Y, [MarshalAs(UnmanagedType.BStr), In] string Text);

        /// <summary>
        /// RotDegree turns the text about (X, Y), for example 90 to set it vertically.
        /// </summary>
        [DispId(70)]
        void RotateLabel([In] int X, [In] int Y, [MarshalAs(UnmanagedType.BStr), In] string St, [In] int RotDegree);

        /// <summary>
        /// Sets whether text is drawn over a filled background (cbmOpaque) or without one
        /// (cbmTransparent).
        /// </summary>
        ECanvasBackMode BackMode
        {
            [DispId(16)]
            get;
            [param: In]
            [DispId(16)]
            set;
        }

        [DispId(49)]
        void Arrow([In] bool Filled, [In] int X0, [In] int Y0, [In] int X1, [In] int Y1, [In] int HeadWidth, [In] int HeadHeight, [In] int Z);
    }

    [ComImport]
    [Guid("174C3474-3B0B-4309-97CA-FF3AF16F54F8")]
    public interface IChartFont
    {
        int Size
        {
            [DispId(2)]
            get;
            [param: In]
            [DispId(2)]
            set;
        }

        bool Bold
        {
            [DispId(3)]
            get;
            [DispId(3)]
            [param: In]
            set;
        }

        uint Color
        {
            [DispId(9)]
            get;
            [DispId(9)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Values are explicit, so declaration order has no meaning. cbmNone is 0, and so is the
    /// default of an uninitialised field of this type.
    /// </summary>
    [Guid("3AC4A393-F73A-4DBD-9C3E-C4B8CB496F76")]
    public enum ECanvasBackMode
    {
        cbmOpaque = 2,
        cbmTransparent = 1,
        cbmNone = 0,
    }

    /// <summary>
    /// Base of the JPEG, PNG and BMP exporters; the program uses none of its members.
    /// </summary>
    public interface IExportFormat
    {
    }

    [ComImport]
    [Guid("64D65067-CC63-43B6-AED1-40B66FDB5A8D")]
    public interface IExport
    {
        [DispId(1)]
        void CopyToClipboardBitmap();

        /// <summary>
        /// DPI may be omitted, and it is then sent as 0.
        /// </summary>
        [DispId(3)]
        void SaveToBitmapFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, DefaultParameterValue(0)] int DPI);

        /// <summary>
        /// Each as... getter returns the exporter for one format. All three exporters declare
        /// SaveToFile under DispId 13, taking the target path.
        /// </summary>
        IJPEGExport asJPEG
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IPNGExport asPNG
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IBMPExport asBMP
        {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    [ComImport]
    [Guid("22F8B8DE-1EEF-45CD-9E2D-679F29C80BDD")]
    public interface IGradient
    {
        /// <summary>
        /// Start, mid and end colours use the same uint form as IBrush.Color.
        /// </summary>
        uint StartColor
        {
            [DispId(2)]
            get;
            [param: In]
            [DispId(2)]
            set;
        }

        uint EndColor
        {
            [DispId(3)]
            get;
            [DispId(3)]
            [param: In]
            set;
        }

        bool Visible
        {
            [DispId(4)]
            get;
            [param: In]
            [DispId(4)]
            set;
        }

        uint MidColor
        {
            [DispId(5)]
            get;
            [DispId(5)]
            [param: In]
            set;
        }
    }
    [ComImport]
    [Guid("8D9CAC5B-4D8D-485E-9E04-56CE9606AD2A")]
    public interface IJPEGExport : IExportFormat
    {
        [DispId(13)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string FileName);
    }

    
    /// <summary>
    /// Bases of the legend and of the titles; the program uses none of their members.
    /// </summary>
    public interface ITeeShapePosition
    {
    }

    public interface ITeeCustomShape
    {
    }

    [ComImport]
    [Guid("52A8160B-1139-4B9F-8FAD-51CBA1402C62")]
    public interface ILegend : ITeeShapePosition, ITeeCustomShape
    {
        /// <summary>
        /// Left, Top, Width and Height are int sizes and positions, while LeftPercent gives the
        /// left position as a percentage instead.
        /// </summary>
        int Width
        {
            [DispId(220)]
            get;
            [param: In]
            [DispId(220)]
            set;
        }

        int Height
        {
            [DispId(230)]
            get;
            [DispId(230)]
            [param: In]
            set;
        }
        int Left
        {
            [DispId(210)]
            get;
            [param: In]
            [DispId(210)]
            set;
        }

        int Top
        {
            [DispId(211)]
            get;
            [DispId(211)]
            [param: In]
            set;
        }

        bool Visible
        {
            [DispId(17)]
            get;
            [param: In]
            [DispId(17)]
            set;
        }

        [DispId(401)]
        void ShowEditorLegend();

        int LeftPercent
        {
            [DispId(406)]
            get;
            [param: In]
            [DispId(406)]
            set;
        }
    }

    [ComImport]
    [Guid("A7CBFABD-3FFA-4996-B04D-1559ECAD2CE4")]
    public interface IPNGExport : IExportFormat
    {
        [DispId(13)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string FileName);
    }
    [ComImport]
    [Guid("6F048CAC-362A-4C85-883C-38AD823E9FE1")]
    public interface IPanel
    {
        /// <summary>
        /// Returns the panel's gradient object, an IGradient with start, mid and end colours.
        /// </summary>
        IGradient Gradient
        {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The four margins are separate properties with consecutive DispIds 11 to 14, in left,
        /// top, right, bottom order.
        /// </summary>
        int MarginLeft
        {
            [DispId(11)]
            get;
            [param: In]
            [DispId(11)]
            set;
        }

        int MarginTop
        {
            [DispId(12)]
            get;
            [param: In]
            [DispId(12)]
            set;
        }

        int MarginRight
        {
            [DispId(13)]
            get;
            [param: In]
            [DispId(13)]
            set;
        }

        int MarginBottom
        {
            [DispId(14)]
            get;
            [param: In]
            [DispId(14)]
            set;
        }

        IPen Border
        {
            [DispId(204)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
