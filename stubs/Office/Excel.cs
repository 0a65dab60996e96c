// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel): an application, a worksheet and
// its ranges, with the cells held in memory. Only the members that the add-in and the example
// host call.
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application(string version)
        {
            Version = version;
            CommandBars = new CommandBars(this);
        }

        public string Version { get; private set; }

        public object Selection { get; set; }

        public CommandBars CommandBars { get; private set; }
    }

    public class Worksheet
    {
        internal class Cell
        {
            public object Value;
            public object Color;
            public Comment Comment;
        }

        private readonly Dictionary<string, Cell> cells = new Dictionary<string, Cell>();

        /// <summary>All cells of the sheet, so Cells[row, column] is the cell at that place.</summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, 1048576, 16384); }
        }

        /// <summary>Cell1 is an address such as "A1", "$A$1" or "A1:C3"; Cell2, if given, is the
        /// other corner.</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            string address = (string)Cell1;
            if (Cell2 is string)
                address += ":" + Cell2;
            string[] corners = address.Replace("$", "").Split(':');
            int[] first = ParseCell(corners[0]);
            int[] last = ParseCell(corners[corners.Length - 1]);
            return new Range(this, Math.Min(first[0], last[0]), Math.Min(first[1], last[1]),
                Math.Max(first[0], last[0]), Math.Max(first[1], last[1]));
        }

        internal Cell GetCell(int row, int column, bool create)
        {
            string key = row + "," + column;
            Cell cell;
            if (!cells.TryGetValue(key, out cell) && create)
            {
                cell = new Cell();
                cells[key] = cell;
            }
            return cell;
        }

        private static int[] ParseCell(string cell)
        {
            int column = 0;
            int i = 0;
            for (; i < cell.Length && char.IsLetter(cell[i]); i++)
                column = column * 26 + char.ToUpperInvariant(cell[i]) - 'A' + 1;
            if (i == 0 || i == cell.Length)
                throw new ArgumentException("Keine Zelladresse: " + cell);
            return new int[] { int.Parse(cell.Substring(i)), column };
        }
    }

    public class Range
    {
        private readonly int row1, column1, row2, column2;

        internal Range(Worksheet worksheet, int row1, int column1, int row2, int column2)
        {
            Worksheet = worksheet;
            this.row1 = row1;
            this.column1 = column1;
            this.row2 = row2;
            this.column2 = column2;
        }

        public Worksheet Worksheet { get; private set; }

        /// <summary>The cell at 1-based row and column, counted from this range's first cell.</summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = row1 + Convert.ToInt32(RowIndex) - 1;
                int column = column1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(Worksheet, row, column, row, column);
            }
        }

        /// <summary>Absolute, as "$A$1" or "$A$1:$C$3".</summary>
        public string Address
        {
            get
            {
                string first = CellAddress(row1, column1);
                return row1 == row2 && column1 == column2 ? first : first + ":" + CellAddress(row2, column2);
            }
        }

        public Interior Interior
        {
            get { return new Interior(this); }
        }

        public Comment Comment
        {
            get
            {
                Worksheet.Cell cell = Worksheet.GetCell(row1, column1, false);
                return cell == null ? null : cell.Comment;
            }
        }

        /// <summary>One cell gives its value; several give a 1-based object[rows, columns].</summary>
        public object get_Value(object RangeValueDataType = null)
        {
            if (row1 == row2 && column1 == column2)
                return ValueAt(row1, column1);
            object[,] values = (object[,])Array.CreateInstance(typeof(object),
                new int[] { row2 - row1 + 1, column2 - column1 + 1 }, new int[] { 1, 1 });
            for (int r = row1; r <= row2; r++)
                for (int c = column1; c <= column2; c++)
                    values[r - row1 + 1, c - column1 + 1] = ValueAt(r, c);
            return values;
        }

        public void set_Value(object RangeValueDataType, object value)
        {
            ForEachCell(cell => cell.Value = value);
        }

        public void ClearComments()
        {
            ForEachCell(cell => cell.Comment = null);
        }

        /// <summary>As in Excel, a cell that already has a comment can't get another.</summary>
        public Comment AddComment(object Text = null)
        {
            Worksheet.Cell cell = Worksheet.GetCell(row1, column1, true);
            if (cell.Comment != null)
                throw new InvalidOperationException("Die Zelle " + CellAddress(row1, column1) + " hat schon einen Kommentar.");
            cell.Comment = new Comment(Convert.ToString(Text));
            return cell.Comment;
        }

        internal void ForEachCell(Action<Worksheet.Cell> action)
        {
            for (int r = row1; r <= row2; r++)
                for (int c = column1; c <= column2; c++)
                    action(Worksheet.GetCell(r, c, true));
        }

        private object ValueAt(int row, int column)
        {
            Worksheet.Cell cell = Worksheet.GetCell(row, column, false);
            return cell == null ? null : cell.Value;
        }

        private static string CellAddress(int row, int column)
        {
            string letters = "";
            for (; column > 0; column = (column - 1) / 26)
                letters = (char)('A' + (column - 1) % 26) + letters;
            return "$" + letters + "$" + row;
        }
    }

    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        /// <summary>The fill as an OLE colour (0xBBGGRR); null when the first cell has none.</summary>
        public object Color
        {
            get
            {
                object color = null;
                range[1, 1].ForEachCell(cell => color = cell.Color);
                return color;
            }
            set { range.ForEachCell(cell => cell.Color = value); }
        }
    }

    public class Comment
    {
        private readonly string text;

        internal Comment(string text)
        {
            this.text = text;
        }

        public string Text()
        {
            return text;
        }
    }
}
