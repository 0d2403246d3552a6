/*
 * Declares the slice of the Excel COM object model the program calls, with no implementations:
 * each call is forwarded to Excel through a runtime-callable wrapper. The types chain from
 * Application.Workbooks, whose Add yields a Workbook, to its ActiveSheet, then through _Worksheet
 * to Cells, a Range indexed by row and column. SaveAs, Close and Quit finish a session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

// Resolution for "Error CS0169: The field ... is never used" compiler warnings:
//   The Primary Interop Assemblies contain fields that are never assigned to.
#pragma warning disable 0169


#pragma warning restore 0169
#pragma warning restore 0114

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Dispatch-only interface, so each call goes through IDispatch by DispId rather than through
    /// vtable slots.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("00020846-0000-0000-C000-000000000046")]
    public interface Range
    {
        /// <summary>
        /// DispId 0 makes this the default member: cells[2, 3] reads or writes row 2, column 3,
        /// counting from 1. Both indices travel as VARIANTs.
        /// </summary>
        [IndexerName("_Default")]
        object this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex,
            [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [DispId(0)]
            [param: In, Optional, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// The application object that the ProgID "Excel.Application" creates.
    /// </summary>
    public interface Application
    {
        Application Application { get; }

        Workbooks Workbooks { get; }

        Workbook ActiveWorkbook { get; }

        void Quit();
    }

    public interface Workbook : _Workbook
    {
    }

    [ComImport]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    public interface _Workbook
    {
        /// <summary>
        /// Comes back as a bare IDispatch object, so reaching Name or Cells takes a cast to
        /// _Worksheet or late binding.
        /// </summary>
        object ActiveSheet { [DispId(307)][return: MarshalAs(UnmanagedType.IDispatch)]get; }

        /// <summary>
        /// LCIDConversion(3) appends the thread's locale ID as a fourth unmanaged argument. Passing
        /// false for SaveChanges closes without saving.
        /// </summary>
        [DispId(277)]
        [LCIDConversion(3)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);

        /// <summary>
        /// LCIDConversion(12) puts the locale ID after all twelve arguments. AccessMode alone is
        /// typed, and it is xlNoChange (1) when omitted.
        /// </summary>
        [DispId(1925)]
        [LCIDConversion(12)]
        void SaveAs([In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FileFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In, Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local);
    }

    [ComImport]
    [DefaultMember("_Default")]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// Omitting Template creates a new workbook, and the locale ID follows as the second
        /// unmanaged argument.
        /// </summary>
        [DispId(181)]
        [LCIDConversion(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Template);
    }

    [ComImport]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    public interface _Worksheet
    {
        string Name
        {
            [DispId(110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(110)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        Range Cells { [DispId(238)][return: MarshalAs(UnmanagedType.Interface)]get; }
    }

    public enum XlSaveAsAccessMode
    {
        xlExclusive = 3,
        xlNoChange = 1,
        xlShared = 2,
    }

}
