// Stand-in for Excel, a host program that can't be had here (not Microsoft's code): the class that
// the ProgID "Excel.Application" creates. Its workbooks keep the cells they are given, and SaveAs
// writes them to the named file as tab-separated text, one line per row.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;

namespace ExcelStandIn
{
    [ProgId("Excel.Application")]
    public class ExcelApplication : Application
    {
        private readonly WorkbookList workbooks = new WorkbookList();

        public Application Application { get { return this; } }

        public Workbooks Workbooks { get { return workbooks; } }

        public Workbook ActiveWorkbook { get { return workbooks.Active; } }

        /// <summary>
        /// This stub's Quit does nothing, while Excel's Quit ends the application.
        /// </summary>
        public void Quit() { }
    }

    class WorkbookList : Workbooks
    {
        private readonly List<Book> books = new List<Book>();

        public Book Active { get; private set; }

        public Workbook Add(object Template)
        {
            Active = new Book();
            books.Add(Active);
            return Active;
        }

        public IEnumerator GetEnumerator() { return books.GetEnumerator(); }
    }

    class Book : Workbook
    {
        private readonly Sheet sheet = new Sheet();

        public object ActiveSheet { get { return sheet; } }

        /// <summary>
        /// FileFormat and every other option are ignored, so the file is text whatever its
        /// extension, where Excel writes the format asked for.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup,
            XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            int rows = sheet.Values.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max();
            int columns = sheet.Values.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max();
            using (StreamWriter writer = new StreamWriter(Filename.ToString()))
                for (int r = 1; r <= rows; r++)
                    writer.WriteLine(string.Join("\t", Enumerable.Range(1, columns).Select(c => sheet.Get(r, c))));
        }

        /// <summary>
        /// This stub ignores SaveChanges and Filename, so closing never saves, unlike Excel.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    class Sheet : _Worksheet, Range
    {
        public Dictionary<(int, int), object> Values { get; } = new Dictionary<(int, int), object>();

        public string Name { get; set; }

        public Range Cells { get { return this; } }

        public object Get(int row, int column)
        {
            object value;
            return Values.TryGetValue((row, column), out value) ? value : null;
        }

        object Range.this[object RowIndex, object ColumnIndex]
        {
            get { return Get(System.Convert.ToInt32(RowIndex), System.Convert.ToInt32(ColumnIndex)); }
            set { Values[(System.Convert.ToInt32(RowIndex), System.Convert.ToInt32(ColumnIndex))] = value; }
        }
    }
}
