// Stand-in for Microsoft.Office.Interop.Excel. Excel is a host program and Mono has no COM, so
// this keeps the cells the program writes in memory, and SaveAs / SaveCopyAs write every sheet
// to the given path as tab-separated text (one line a row, a blank line between sheets).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlExcel8 = 56 }

    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    public enum XlWBATemplate { xlWBATWorksheet = -4167 }

    public enum XlWindowState { xlMaximized = -4137 }

    public enum Constants { xlCenter = -4108 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public bool DisplayAlerts { get; set; }
        public bool Visible { get; set; }
        public XlWindowState WindowState { get; set; }

        public Range Cells => Workbooks.Last().Worksheets.Active.Cells;

        public Range ActiveCell => Cells[1, 1];

        /// <summary>
        /// Quit does nothing in this stub, unlike Excel, where it ends the application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks : List<Workbook>
    {
        public Workbook Add(object Template = null)
        {
            var workbook = new Workbook();
            base.Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
        public bool Saved { get; set; }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            // Every argument but Filename is ignored here, so FileFormat and Password change
            // nothing, where Excel would use them.
            SaveCopyAs(Filename);
        }

        public void SaveCopyAs(object Filename)
        {
            File.WriteAllText(Filename.ToString(), string.Join(Environment.NewLine + Environment.NewLine, Worksheets.Select(s => s.ToText())), Encoding.UTF8);
            Saved = true;
        }

        /// <summary>
        /// Close does nothing in this stub. Excel would close the workbook and, when SaveChanges is
        /// true, save it first.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Sheets : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();
        internal Worksheet Active;

        public Sheets()
        {
            sheets.Add(Active = new Worksheet());
        }

        public int Count => sheets.Count;

        /// <summary>Sheets are numbered from 1.</summary>
        public object this[object index] => sheets[Convert.ToInt32(index) - 1];

        /// <summary>The new sheet goes before the active one and becomes active.</summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            // Before, After, Count and Type are ignored. Excel puts the sheet before the active
            // one only when Before and After are both missing.
            var sheet = new Worksheet();
            sheets.Insert(sheets.IndexOf(Active), sheet);
            return Active = sheet;
        }

        public IEnumerator<Worksheet> GetEnumerator() => sheets.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();

        public Worksheet()
        {
            Cells = new Range(this, 1, 1, int.MaxValue, int.MaxValue);
        }

        public Range Cells { get; }
        public Range Range => Cells;
        public Range Columns => Cells;

        public Range get_Range(object Cell1, object Cell2)
        {
            return Cells[Cell1, Cell2];
        }

        internal string ToText()
        {
            int rows = Values.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max();
            int columns = Values.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max();
            return string.Join(Environment.NewLine, Enumerable.Range(1, rows).Select(r =>
                string.Join("\t", Enumerable.Range(1, columns).Select(c => Values.TryGetValue(Tuple.Create(r, c), out var v) ? Convert.ToString(v) : ""))));
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row, column, lastRow, lastColumn;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
        }

        /// <summary>
        /// With two numbers, the cell at that row and column of this range; with two ranges, the
        /// block from the first to the second. Setting it sets the cell's value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                if (RowIndex is Range from && ColumnIndex is Range to)
                    return new Range(sheet, from.row, from.column, to.lastRow, to.lastColumn);
                int r = row + Convert.ToInt32(RowIndex) - 1, c = column + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, r, c, r, c);
            }
            set
            {
                ((Range)this[RowIndex, ColumnIndex]).Value = value;
            }
        }

        /// <summary>
        /// A two-dimensional array fills the block from the range's first cell; anything else
        /// goes into the first cell.
        /// </summary>
        public object Value
        {
            get
            {
                return sheet.Values.TryGetValue(Tuple.Create(row, column), out var value) ? value : null;
            }
            set
            {
                if (value is Array array && array.Rank == 2)
                {
                    for (int r = 0; r < array.GetLength(0); r++)
                        for (int c = 0; c < array.GetLength(1); c++)
                            sheet.Values[Tuple.Create(row + r, column + c)] = array.GetValue(r, c);
                }
                else
                {
                    sheet.Values[Tuple.Create(row, column)] = value;
                }
            }
        }

        public object Value2 { get => Value; set => Value = value; }
        /// <summary>
        /// A formula set here is kept as plain text and never computed, unlike Excel.
        /// </summary>
        public object FormulaR1C1 { get => Value; set => Value = value; }
        public object NumberFormatLocal { get; set; }
        public object MergeCells { get; set; }
        public object ColumnWidth { get; set; }
        public object RowHeight { get; set; }
        public object HorizontalAlignment { get; set; }
        public Range EntireColumn => this;
        public Font Font { get; } = new Font();
        public Interior Interior { get; } = new Interior();
        public Borders Borders { get; } = new Borders();

        public object AutoFit()
        {
            // No width or height changes here, unlike Excel's AutoFit.
            return true;
        }
    }

    public class Font
    {
        public object Size { get; set; }
        public object Bold { get; set; }
    }

    public class Interior
    {
        public object ColorIndex { get; set; }
    }

    public class Borders
    {
        public object LineStyle { get; set; }
    }
}
