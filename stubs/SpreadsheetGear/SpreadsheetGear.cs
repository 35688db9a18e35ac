// Replacement for the SpreadsheetGear workbook library (no registry serves it), with only the members
// that the report's Excel output (003 Report/ExcelOutput.cs) calls. The workbooks are Excel 97-2003
// .xls files, read and written by NPOI's HSSF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace SpreadsheetGear
{
    /// <summary>File formats a workbook is saved in.</summary>
    public enum FileFormat
    {
        /// <summary>Excel 97-2003 (.xls)</summary>
        Excel8,
    }

    /// <summary>Creates workbook sets.</summary>
    public static class Factory
    {
        public static IWorkbookSet GetWorkbookSet()
        {
            return new WorkbookSet();
        }
    }

    public interface IWorkbookSet
    {
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        /// <summary>A new workbook with one empty sheet, "Sheet1".</summary>
        IWorkbook Add();
        IWorkbook Open(string fileName);
        /// <summary>Closes every workbook of the set without saving.</summary>
        void Close();
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        void Save();
        void SaveAs(string fileName, FileFormat fileFormat);
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
        /// <summary>Adds a sheet after the last one.</summary>
        IWorksheet Add();
    }

    public interface IWorksheet
    {
        string Name { set; }
        IRange Cells { get; }
        IShapes Shapes { get; }
        IWorksheetWindowInfo WindowInfo { get; }
        /// <summary>Makes this sheet the one shown when the file is opened.</summary>
        void Select();
    }

    public interface IRange
    {
        IRange this[int row, int column] { get; }
        string NumberFormat { set; }
        /// <summary>
        /// A string is taken as typed into a cell: a leading apostrophe or the text format "@" keeps it
        /// text, else a number in the current culture becomes a number.
        /// </summary>
        object Value { set; }
    }

    public interface IShapes
    {
        /// <summary>Places an image (PNG or JPEG bytes) at a position and size in points.</summary>
        void AddPicture(byte[] imageBytes, double left, double top, double width, double height);
    }

    public interface IWorksheetWindowInfo
    {
        /// <summary>Distance in points from the sheet's left edge to a column (fractions allowed).</summary>
        double ColumnToPoints(double column);
        /// <summary>Distance in points from the sheet's top edge to a row (fractions allowed).</summary>
        double RowToPoints(double row);
    }

    internal class WorkbookSet : IWorkbookSet, IWorkbooks
    {
        private readonly List<Workbook> _Books = new List<Workbook>();

        public IWorkbooks Workbooks
        {
            get { return this; }
        }

        public IWorkbook Add()
        {
            HSSFWorkbook book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
            return Keep(new Workbook(book, null));
        }

        public IWorkbook Open(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                return Keep(new Workbook(new HSSFWorkbook(stream), fileName));
            }
        }

        public void Close()
        {
            foreach (Workbook book in _Books)
            {
                book.Book.Close();
            }
            _Books.Clear();
        }

        private Workbook Keep(Workbook book)
        {
            _Books.Add(book);
            return book;
        }
    }

    internal class Workbook : IWorkbook, IWorksheets
    {
        internal readonly HSSFWorkbook Book;
        private string _FileName;
        private readonly Dictionary<string, ICellStyle> _Styles = new Dictionary<string, ICellStyle>();

        internal Workbook(HSSFWorkbook book, string fileName)
        {
            Book = book;
            _FileName = fileName;
        }

        public IWorksheets Worksheets
        {
            get { return this; }
        }

        public IWorksheet this[int index]
        {
            get { return new Worksheet(this, (HSSFSheet)Book.GetSheetAt(index)); }
        }

        public IWorksheet Add()
        {
            int number = Book.NumberOfSheets + 1;
            while (Book.GetSheet("Sheet" + number) != null)
            {
                number++;
            }
            return new Worksheet(this, (HSSFSheet)Book.CreateSheet("Sheet" + number));
        }

        public void Save()
        {
            if (_FileName == null)
            {
                throw new InvalidOperationException("The workbook has no file name: use SaveAs.");
            }
            using (FileStream stream = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
            {
                Book.Write(stream);
            }
        }

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            _FileName = fileName;
            Save();
        }

        /// <summary>One cell style per number format, shared by the cells of the workbook.</summary>
        internal ICellStyle Style(string numberFormat)
        {
            ICellStyle style;
            if (!_Styles.TryGetValue(numberFormat, out style))
            {
                style = Book.CreateCellStyle();
                style.DataFormat = Book.CreateDataFormat().GetFormat(numberFormat);
                _Styles.Add(numberFormat, style);
            }
            return style;
        }
    }

    internal class Worksheet : IWorksheet, IShapes, IWorksheetWindowInfo
    {
        /// <summary>Points per pixel at 96 pixels an inch.</summary>
        private const double PointsPerPixel = 72.0 / 96.0;

        internal readonly Workbook Owner;
        internal readonly HSSFSheet Sheet;

        internal Worksheet(Workbook owner, HSSFSheet sheet)
        {
            Owner = owner;
            Sheet = sheet;
        }

        public string Name
        {
            set { Owner.Book.SetSheetName(Owner.Book.GetSheetIndex(Sheet), value); }
        }

        public IRange Cells
        {
            get { return new Range(this, 0, 0); }
        }

        public IShapes Shapes
        {
            get { return this; }
        }

        public IWorksheetWindowInfo WindowInfo
        {
            get { return this; }
        }

        public void Select()
        {
            int index = Owner.Book.GetSheetIndex(Sheet);
            Owner.Book.SetActiveSheet(index);
            Owner.Book.SetSelectedTab(index);
        }

        public double ColumnToPoints(double column)
        {
            return ToPoints(column, ColumnWidth);
        }

        public double RowToPoints(double row)
        {
            return ToPoints(row, RowHeight);
        }

        public void AddPicture(byte[] imageBytes, double left, double top, double width, double height)
        {
            PictureType type = (imageBytes.Length > 1 && imageBytes[0] == 0xFF && imageBytes[1] == 0xD8) ? PictureType.JPEG : PictureType.PNG;
            int pictureIndex = Owner.Book.AddPicture(imageBytes, type);

            int column1, row1, column2, row2;
            double dx1 = ToCell(left, ColumnWidth, out column1);
            double dy1 = ToCell(top, RowHeight, out row1);
            double dx2 = ToCell(left + width, ColumnWidth, out column2);
            double dy2 = ToCell(top + height, RowHeight, out row2);

            // Offsets inside a cell are 1/1024 of its width and 1/256 of its height.
            HSSFClientAnchor anchor = new HSSFClientAnchor(
                (int)(dx1 * 1023), (int)(dy1 * 255), (int)(dx2 * 1023), (int)(dy2 * 255),
                column1, row1, column2, row2);
            IDrawing patriarch = Sheet.DrawingPatriarch ?? Sheet.CreateDrawingPatriarch();
            patriarch.CreatePicture(anchor, pictureIndex);
        }

        private double ColumnWidth(int column)
        {
            return Sheet.GetColumnWidthInPixels(column) * PointsPerPixel;
        }

        private double RowHeight(int row)
        {
            IRow sheetRow = Sheet.GetRow(row);
            return sheetRow != null ? sheetRow.HeightInPoints : Sheet.DefaultRowHeightInPoints;
        }

        private static double ToPoints(double index, Func<int, double> size)
        {
            int whole = (int)Math.Floor(index);
            double points = 0.0;
            for (int i = 0; i < whole; i++)
            {
                points += size(i);
            }
            return points + (index - whole) * size(whole);
        }

        /// <summary>The cell that a distance in points falls in, and the fraction of that cell before it.</summary>
        private static double ToCell(double points, Func<int, double> size, out int index)
        {
            index = 0;
            while (points >= size(index))
            {
                points -= size(index);
                index++;
            }
            return points / size(index);
        }
    }

    internal class Range : IRange
    {
        private readonly Worksheet _Sheet;
        private readonly int _Row;
        private readonly int _Column;

        internal Range(Worksheet sheet, int row, int column)
        {
            _Sheet = sheet;
            _Row = row;
            _Column = column;
        }

        public IRange this[int row, int column]
        {
            get { return new Range(_Sheet, _Row + row, _Column + column); }
        }

        public string NumberFormat
        {
            set { Cell().CellStyle = _Sheet.Owner.Style(value); }
        }

        public object Value
        {
            set
            {
                ICell cell = Cell();
                if (value == null)
                {
                    cell.SetBlank();
                    return;
                }
                string text = Convert.ToString(value, CultureInfo.CurrentCulture);
                double number;
                if (text.StartsWith("'"))
                {
                    cell.SetCellValue(text.Substring(1));
                }
                else if (cell.CellStyle.GetDataFormatString() != "@"
                    && double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                {
                    cell.SetCellValue(number);
                }
                else
                {
                    cell.SetCellValue(text);
                }
            }
        }

        private ICell Cell()
        {
            IRow row = _Sheet.Sheet.GetRow(_Row) ?? _Sheet.Sheet.CreateRow(_Row);
            return row.GetCell(_Column) ?? row.CreateCell(_Column);
        }
    }
}
