/*
 * Holds one body row's cells and a reference to the table's live column list. The row combines
 * column widths with each cell's merge flag to lay out spans for painting, hit-testing and placing
 * the editor. Rows are built only through the table's AddRow, with one cell per column, and they
 * start read-only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace JalneVia
{
    public class PADataTableRow
    {
        PADataTable.ColumnList columns;
        bool readOnly;
        List<PADataTableCell> cells;
        Color backColor;

        /// <summary>
        /// Internal, so only the table's AddRow creates rows. That keeps the cell count equal to
        /// the column count when the row is made.
        /// </summary>
        internal PADataTableRow(List<PADataTableCell> cells, PADataTable.ColumnList columns)
        {
            if (cells == null) throw new NullReferenceException("cells");
            if (columns == null) throw new NullReferenceException("columns");
            this.cells = cells;
            this.columns = columns;
            this.readOnly = true;
        }

        /// <summary>
        /// Flags cells startIndex through endIndex - 1, and each flag joins that cell with the next
        /// one. MergeCells(0, 2) makes cells 0 to 2 one span in this row only. Equal indexes return
        /// before any range check.
        /// </summary>
        public void MergeCells(int startIndex, int endIndex)
        {
            if (startIndex == endIndex) return;
            if (endIndex < startIndex) throw new Exception("endIndex < startIndex");
            if (startIndex < 0 || startIndex >= cells.Count) throw new ArgumentOutOfRangeException("startIndex");
            if (endIndex < 0 || endIndex >= cells.Count) throw new ArgumentOutOfRangeException("endIndex");
            for (int i = startIndex; i < endIndex; i++)
                this.cells[i].Merged = true;
        }

        public void UnMergeCells(int startIndex, int endIndex)
        {
            if (startIndex == endIndex) return;
            if (endIndex < startIndex) throw new Exception("endIndex < startIndex");
            if (startIndex < 0 || startIndex >= cells.Count) throw new ArgumentOutOfRangeException("startIndex");
            if (endIndex < 0 || endIndex >= cells.Count) throw new ArgumentOutOfRangeException("endIndex");
            for (int i = startIndex; i < endIndex; i++)
                this.cells[i].Merged = false;
        }

        /// <summary>
        /// Counts consecutive flagged cells from startIndex. With cells 0 and 1 flagged, it returns
        /// 2 for index 0 and 0 for index 2.
        /// </summary>
        internal int GetMergedCellsCount(int startIndex)
        {
            if (startIndex < 0 || startIndex >= this.columns.Count) throw new ArgumentOutOfRangeException("startIndex");
            int ret = 0;
            for (int i = startIndex; i < this.columns.Count; i++)
            {
                if (this[i].Merged == false) break;
                ret++;
            }
            return ret;
        }

        /// <summary>
        /// Adds the column widths that the span starting at index covers. With widths 50, 60 and 70
        /// and cells 0 and 1 flagged, index 0 gives 180.
        /// </summary>
        internal int GetCellWidth(int index)
        {
            if (index < 0 || index >= this.columns.Count) throw new ArgumentOutOfRangeException("index");
            int merged = GetMergedCellsCount(index);
            int ret = 0;
            for (int i = index; i < index + merged + 1; i++)
                ret += this.columns[i].Width;
            return ret;
        }

        /// <summary>
        /// Sums the widths of the spans before index, skipping the cells each span absorbed.
        /// Example: widths 50, 60, 70 with cell 0 merged give 110 for index 2. Hidden columns take
        /// no width, as in the table's OnPaint.
        /// </summary>
        internal int GetCellX(int index)
        {
            if (index < 0 || index >= this.columns.Count) throw new ArgumentOutOfRangeException("index");
            int ret = 0;
            for (int i = 0; i < index; i += GetMergedCellsCount(i), i++)
            {
                if (this.columns[i].Visible)
                    ret += GetCellWidth(i);
            }
            return ret;
        }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; }
        }

        public ReadOnlyCollection<PADataTableCell> Cells
        {
            get { return this.cells.AsReadOnly(); }
        }

        /// <summary>
        /// Out-of-range indexes throw IndexOutOfRangeException here, not
        /// ArgumentOutOfRangeException as elsewhere.
        /// </summary>
        public PADataTableCell this[int index]
        {
            get
            {
                if (index < 0 || index >= this.cells.Count) throw new IndexOutOfRangeException("index");
                return this.cells[index];
            }
        }

        /// <summary>
        /// Resolves the key through the column list. A null or empty key returns null, and an
        /// unknown key throws.
        /// </summary>
        public PADataTableCell this[string key]
        {
            get
            {
                if (string.IsNullOrEmpty(key)) return null;
                return this.cells[this.columns.KeyToIndex(key)];
            }
        }

        public Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; }
        }


    }
}
