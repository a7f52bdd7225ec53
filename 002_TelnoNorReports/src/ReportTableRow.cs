/*
 * One table row, which creates one empty cell per column when constructed and keeps the table's
 * column list for widths and key lookup. Cell merging mirrors column merging: a Merged flag on a
 * cell joins it with the next cell, GetMergedCellsCount counts a run of such flags, and
 * GetCellWidth adds the widths of the spanned columns. ReportTable sets Height while measuring and
 * reads it when drawing.
 */
using System;
using System.Drawing;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace TelnoNor.Reports
{
    public class ReportTableRow
    {
        ReportTable.ColumnList columns;
        List<ReportTableCell> cells;

        /// <summary>
        /// Written by ReportTable.PrepareNextPart, which only raises it by taking the larger of the
        /// old value and each measurement, and then used as the drawn row height.
        /// </summary>
        internal float Height;
        /// <summary>
        /// Lower bound applied after the cell contents are measured, so a row with no content still
        /// gets this height.
        /// </summary>
        float minimumHeight;

        Color backColor;

        #region Public properties

        public float MinimumHeight
        {
            get { return minimumHeight; }
            set { minimumHeight = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public ReadOnlyCollection<ReportTableCell> Cells
        {
            get { return cells.AsReadOnly(); }
        }

        public ReportTableCell this[int index]
        {
            get {
                if (index < 0 || index>=cells.Count)
                {
                    throw new IndexOutOfRangeException("index");
                }

                return cells[index]; 
            }
        }

        /// <summary>
        /// Get report table cell by key of coresponding column
        /// </summary>
        /// <param name="key">column key</param>
        /// <returns>report table cell or null if key is empty</returns>
        public ReportTableCell this[string key]
        {
            get {
                // A null or empty key yields null instead of a cell; an unknown key makes
                // KeyToIndex throw ArgumentOutOfRangeException.
                if (string.IsNullOrEmpty(key))
                {
                    return null;
                }
                return cells[columns.KeyToIndex(key)];
            }
        }

        #endregion

        #region Constructors

        internal ReportTableRow(ReportTable.ColumnList columns)
        {
            this.columns = columns;

            cells = new List<ReportTableCell>();
            // The cell count is fixed here. The table locks its columns on the first AddRow, so
            // cells and columns stay the same length, which the width methods rely on by bounding
            // with columns.Count.
            foreach (var col in columns)
            {
                cells.Add(new ReportTableCell());
            }
        }

        #endregion

        #region Public methods

        public void MergeCells(int startIndex, int endIndex)
        {
            if (startIndex == endIndex)
            {
                return;
            }

            if (endIndex<startIndex)
            {
                throw new Exception("endIndex < startIndex");
            }

            if (startIndex<0 || startIndex>=cells.Count)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            if (endIndex < 0 || endIndex >= cells.Count)
            {
                throw new ArgumentOutOfRangeException("endIndex");
            }

            // Flags start through end-1 only, so the last cell of the span stays unflagged and
            // ends the run; MergeCells(1, 3) flags cells 1 and 2, so cell 1 spans cells 1 to 3.
            for (int i = startIndex; i < endIndex; i++)
			{
                cells[i].Merged = true;
			}
        }

        public void UnMergeCells(int startIndex, int endIndex)
        {
            if (startIndex == endIndex)
            {
                return;
            }

            if (endIndex < startIndex)
            {
                throw new Exception("endIndex < startIndex");
            }

            if (startIndex < 0 || startIndex >= cells.Count)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            if (endIndex < 0 || endIndex >= cells.Count)
            {
                throw new ArgumentOutOfRangeException("endIndex");
            }

            for (int i = startIndex; i < endIndex; i++)
            {
                cells[i].Merged = false;
            }
        }

        #endregion

        #region Internal methods

        internal int GetMergedCellsCount(int startIndex)
        {
            if (startIndex < 0 || startIndex >= columns.Count)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            int m = 0;
            // Counts consecutive flagged cells from startIndex; an unflagged start gives 0.
            for (int i = startIndex; i < columns.Count; i++)
            {
                if (!this[i].Merged)
                {
                    break;
                }

                m++;
            }

            return m;
        }

        internal float GetCellWidth(int index)
        {
            if (index < 0 || index >= columns.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }


            int m = GetMergedCellsCount(index);

            float width = 0f;

            // Example: columns 10, 20 and 30 wide with cell 0 flagged give GetCellWidth(0) = 10 +
            // 20 = 30.
            for (int i = index; i < index + m + 1; i++)
            {
                width += columns[i].Width;
            }

            return width;
        }

        internal float GetCellX(int index)
        {
            if (index < 0 || index >= columns.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            float x = 0f;
            // Steps over whole merged spans, adding each span's width once, so x is the sum of the
            // spans before index.
            for (int i = 0; i < index; i += GetMergedCellsCount(i), i++)
            {
                x += GetCellWidth(i);
            }

            return x;
        }

        #endregion
    }
}
