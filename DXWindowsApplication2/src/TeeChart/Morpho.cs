/*
 * Declares COM interop interfaces through which managed code drives a chart control's pen, print
 * preview, series, titles, value lists and walls. Each interface is bound by its Guid, and each
 * member's DispId selects the dispatch member it calls. Objects are reached through one another: a
 * series hands out its pen and its X and Y value lists, and the walls hand out the back wall,
 * which hands out a gradient. String members cross the boundary as BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TeeChart
{
    /// <summary>
    /// The Guid must equal the chart library's interface ID.
    /// </summary>
    [ComImport]
    [Guid("F2A35F84-A32B-447E-B11A-76EA1EA9BCC7")]
    public interface IPen
    {

        /// <summary>
        /// Colors travel as a raw unsigned 32-bit value, with no conversion to a managed color type
        /// here.
        /// </summary>
        [DispId(1)]
        uint Color { get; [param: In] set; }

        [DispId(2)]
        int Width { get; [param: In] set; }
    }
    [ComImport]
    [Guid("73C6999E-FF7F-4276-93CD-C4A09C6584E6")]
    public interface IPrinter
    {
        [DispId(28)]
        void ShowPreview();
    }

    /// <summary>
    /// With no InterfaceType attribute these are treated as dual interfaces, so declaration order
    /// fixes the vtable slots; reordering or inserting members misbinds early-bound calls.
    /// </summary>
    [ComImport]
    [Guid("F987DBFF-BF04-47BC-84C1-ADAC64C022DE")]
    public interface ISeries
    { [DispId(1)]
        bool Active { get; [param: In] set; }

        [DispId(20)]
        uint Color { get; [param: In] set; }

        [DispId(31)]
        string Name
        {
            // Both accessors marshal the name as BSTR, in each direction.
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [param: MarshalAsAttribute(UnmanagedType.BStr), In]
            set;
        }


        /// <summary>
        /// IndexerName makes the indexer's member name PointValue rather than the default Item.
        /// </summary>
        [DispId(36)]
        [IndexerName("PointValue")]
        double this[[In] int Index] { get; [param: In] set; }

        [DispId(43)]
        IValueList XValues
        {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }

        [DispId(44)]
        IValueList YValues
        {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The label is marshalled as BSTR, and the int result is returned as the control gives it.
        /// </summary>
        [DispId(48)]
        int AddXY([In] double AX, [In] double AY, [In, MarshalAs(UnmanagedType.BStr)] string ALabel,
            [In] uint Value);

        [DispId(56)]
        void Clear();

        [DispId(206)]
        IPen Pen { [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("0DA62362-495F-4C09-9892-760E7CE36197")]
    public interface ITitles : ITeeShapePosition, ITeeCustomShape
    {
        [DispId(403)]
        string Caption { [return: MarshalAsAttribute(UnmanagedType.BStr)] get; [param: MarshalAsAttribute(UnmanagedType.BStr), In] 
            set; }
    }

    [ComImport]
    [Guid("99BB4DE8-DF5F-43EB-B8D2-6EA5B5272112")]
    public interface IValueList
    {
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// This indexer is emitted under the member name Value.
        /// </summary>
        [DispId(10)]
        [IndexerName("Value")]
        double this[[In] int Index] { get; [param: In] set; }
    }
    [ComImport]
    [Guid("638C371A-C994-4FE6-A7EE-05F0132FF303")]
    public interface IWall
    {
        [DispId(6)]
        IGradient Gradient { [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
    }
    [ComImport]
    [Guid("4AD8CB5F-2FE2-4B16-B015-25E736B4AE58")]
    public interface IWalls
    {
        [DispId(3)]
        bool Visible { get; [param: In] set; }

        [DispId(4)]
        uint BackColor { get; [param: In] set; }

        [DispId(5)]
        IWall Back
        {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }

    }
}
