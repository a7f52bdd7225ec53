/*
 * A table element that yields one part for the header row and one for each data row. Each row's
 * height is the tallest content among its cells, and each part is drawn as bordered, filled cells
 * with their content stacked inside. Columns and their merges live in the nested ColumnList, which
 * also computes the widths of merged spans; rows keep their own cell merges over the same column
 * widths. Adding the first row locks the column list, because each row creates its cells from the
 * columns present at that moment.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TelnoNor.Reports
{
    public class ReportTable : ReportElement
    {
        /// <summary>
        /// Column list with key lookup, merge flags and span-width arithmetic; once locked, it
        /// refuses new columns.
        /// </summary>
        public class ColumnList : List<ReportTableColumn>
        {
            bool locked;

            public ColumnList()
            {
            }

            #region Public properties 

            public bool Locked
            {
                get { return locked; }
                internal set { locked = value; }
            }

            #endregion

            #region Public methods

            /// <summary>
            /// Convert column key to column index
            /// </summary>
            /// <param name="key">column key</param>
            /// <returns>index of column</returns>
            public int KeyToIndex(string key)
            {
                // Keys are compared with ordinal string equality. A missing key throws
                // ArgumentOutOfRangeException, unlike GetColumn(string), which returns null.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Key == key)
                    {
                        return i;
                    }
                }

                throw new ArgumentOutOfRangeException("key");
            }

            public void AddColumn(ReportTableColumn column)
            {
                // Set by ReportTable.AddRow, since existing rows would have no cell for a column
                // added later.
                if (locked)
                {
                    throw new Exception("Locked");
                }

                if (column == null)
                {
                    throw new NullReferenceException("column");
                }

                // Keyless columns pass this check, because GetColumn returns null for a null or
                // empty key.
                if (GetColumn(column.Key) != null)
                {
                    throw new ArgumentException("Column with same key already exist");
                }

                Add(column);
            }

            public ReportTableColumn GetColumn(int index)
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                return this[index];
            }

            public ReportTableColumn GetColumn(string key)
            {
                if (string.IsNullOrEmpty(key))
                {
                    return null;
                }

                foreach (var col in this)
                {
                    if (col.Key == key)
                    {
                        return col;
                    }
                }

                return null;
            }

            public void MergeColumns(int startIndex, int endIndex)
            {
                if (startIndex == endIndex)
                {
                    return;
                }

                if (endIndex < startIndex)
                {
                    throw new Exception("endIndex < startIndex");
                }

                if (startIndex < 0 || startIndex >= Count)
                {
                    throw new ArgumentOutOfRangeException("startIndex");
                }

                if (endIndex < 0 || endIndex >= Count)
                {
                    throw new ArgumentOutOfRangeException("endIndex");
                }

                // Flags start through end-1 only, so the end column stays unflagged and closes the
                // span; MergeColumns(1, 3) makes column 1's header cover columns 1 to 3.
                for (int i = startIndex; i < endIndex; i++)
                {
                    this[i].Merged = true;
                }



            }

            public void UnMergeColumns(int startIndex, int endIndex)
            {
                if (startIndex == endIndex)
                {
                    return;
                }

                if (endIndex < startIndex)
                {
                    throw new Exception("endIndex < startIndex");
                }

                if (startIndex < 0 || startIndex >= Count)
                {
                    throw new ArgumentOutOfRangeException("startIndex");
                }

                if (endIndex < 0 || endIndex >= Count)
                {
                    throw new ArgumentOutOfRangeException("endIndex");
                }

                // Uses the same range as MergeColumns, so UnMergeColumns(a, b) undoes
                // MergeColumns(a, b).
                for (int i = startIndex; i < endIndex; i++)
                {
                    this[i].Merged = false;
                }
            }

            #endregion

            #region Internal methods

            internal int GetMergedColumnsCount(int startIndex)
            {
                if (startIndex < 0 || startIndex >= Count)
                {
                    throw new ArgumentOutOfRangeException("startIndex");
                }

                // Counts consecutive merged columns from startIndex, which is how many further
                // columns the span at startIndex covers.
                int m = 0;
                for (int i = startIndex; i < Count; i++)
                {
                    if (!this[i].Merged)
                    {
                        break;
                    }

                    m++;
                }

                return m;
            }

            internal float GetColumnWidth(int index)
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }


                int m = GetMergedColumnsCount(index);
                
                float width = 0f;
                
                // Adds the m+1 columns of the span; for example, widths 10, 20 and 30 with column
                // 0 flagged give 30 for index 0 and 30 for index 2.
                for (int i = index; i < index+m+1; i++)
                {
                    width += this[i].Width;
                }
                
                return width;
            }

            internal float GetColumnX(int index)
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                float x = 0f;
                // Each step adds one span's width and jumps past it; for example, widths 10, 20,
                // 30 and 40 with column 1 flagged give GetColumnX(3) = 10 + 50 = 60.
                for (int i = 0;  i < index; i += GetMergedColumnsCount(i), i++)
                {
                    x += GetColumnWidth(i);
                }

                return x;
            }

 
            #endregion
            

        }
        ColumnList columns;
        List<ReportTableRow> rows;

        /// <summary>
        /// -1 after Reset; 0 is the header row, and n is rows[n-1].
        /// </summary>
        int currentPart;
        /// <summary>
        /// Measured when part 0 is prepared and reused when it is drawn; Reset sets it back to
        /// zero.
        /// </summary>
        float headersHeight;

        #region Public properites

        public ReadOnlyCollection<ReportTableColumn> Columns
        {
            // Read-only views of the lists; structural changes go through AddColumn, AddRow and
            // the merge methods.
            get { return columns.AsReadOnly(); }
        }

        public ReadOnlyCollection<ReportTableRow> Rows
        {
            get 
            {
                return rows.AsReadOnly();
            }
        }

        public ReportTableCell this[int columnIndex, int rowIndex]
        {
            get
            {
                if (columnIndex < 0 || columnIndex >= columns.Count)
                {
                    throw new ArgumentOutOfRangeException("columnIndex");
                }

                if (rowIndex < 0 || rowIndex >= rows.Count)
                {
                    throw new ArgumentOutOfRangeException("rowIndex");
                }

                // Cells are stored row first, although this indexer takes the column index first.
                return rows[rowIndex].Cells[columnIndex];
            }
        }

        /// <summary>
        /// Get report cell by columnKey
        /// </summary>
        /// <param name="columnKey">Key of column owner of the cell</param>
        /// <param name="rowIndex">index of the row owner of the cell</param>
        /// <returns>report cell or null if column key is empty</returns>
        public ReportTableCell this[string columnKey, int rowIndex]
        {
            get
            {
                if (rowIndex < 0 || rowIndex >= rows.Count)
                {
                    throw new ArgumentOutOfRangeException("rowIndex");
                }

                // Delegates to the row's key lookup, so an empty key yields null and an unknown
                // key throws.
                return rows[rowIndex][columnKey];
            }
        }

        #endregion

        #region Constructors

        public ReportTable()
        {
            columns = new ColumnList();
            rows = new List<ReportTableRow>();
        }

        #endregion

        #region Public methods

        public void AddColumn(ReportTableColumn column)
        {
            columns.AddColumn(column);
        }

        public ReportTableRow AddRow()
        {
            ReportTableRow row = new ReportTableRow(columns);

            rows.Add(row);

            // Locking after the row is created lets the row see all columns; from now on AddColumn
            // throws.
            columns.Locked = true;

            return row;
        }

        public void MergeColumns(int startIndex, int endIndex)
        {
            columns.MergeColumns(startIndex, endIndex);
        }

        public void UnMergeColumns(int startIndex, int endIndex)
        {
            columns.UnMergeColumns(startIndex, endIndex);
        }

        #endregion

        #region Overriden ReportElement methods

        public override PreparePartResult PrepareNextPart(Graphics g, float maxWidth, float maxHeight, float freeHeight)
        {
            // With 3 rows, the calls after Reset return parts 0, 1, 2 and 3, and the fifth call
            // returns null.
            currentPart++;

             if (currentPart >= rows.Count + 1)
            {
                return null;
            }

            if (currentPart == 0)
            {
                //headers
                for (int i = 0; i < columns.Count; i++)
                {
                    ReportTableColumn col = columns[i];
                    
                    if (col.Content == null)
                        continue;

                    float currentHeight = 0f;
                    col.Content.Reset();
                    while (true)
                    {
                        // Header content is measured against the merged span width, with maxHeight
                        // as both limit and free height, so the remaining page space does not
                        // affect it.
                        PreparePartResult result = col.Content.PrepareNextPart(g, columns.GetColumnWidth(i), maxHeight, maxHeight);
                        if (result == null)
                        {
                            break;
                        }

                        currentHeight += result.Height;
                    }

                    headersHeight = Math.Max(headersHeight, currentHeight);
                    // Skips the columns covered by this span, and the loop's i++ then lands on the
                    // next span.
                    i += columns.GetMergedColumnsCount(i);
                }

                return new PreparePartResult(headersHeight, false);
            }

            ReportTableRow row = rows[currentPart - 1];

            for (int i = 0; i < columns.Count; i++)
            {
                if (row[i].Content == null)
                    continue;

                float currentHeight = 0f;
                row[i].Content.Reset();
                while (true)
                {
                    PreparePartResult result = row[i].Content.PrepareNextPart(g, row.GetCellWidth(i), maxHeight, maxHeight);
                    if (result == null)
                    {
                        break;
                    }

                    currentHeight += result.Height;
                }

                // Row height only grows here, so a row measured more than once keeps its largest
                // height.
                row.Height = Math.Max(currentHeight, row.Height);
                i += row.GetMergedCellsCount(i);
            }

            // For example, contents 4 and 7 high with MinimumHeight 10 give a row 10 high.
            row.Height = Math.Max(row.MinimumHeight, row.Height);

            return new PreparePartResult(row.Height, false);
        }

        public override void DrawCurrentPart(Graphics g, float x, float y)
        {
            float linewidth = 0.1f;
            // Line width in page units; each fill below is inset by it on every side so the border
            // stays visible.
            Pen pen = new Pen(Color.Black, linewidth);

            float cx = 0f;
            float cy = 0f;

            if (currentPart == 0)
            {
                //Header
                for (int i = 0; i < columns.Count; i += columns.GetMergedColumnsCount(i),i++)
                {
                    // Each iteration handles one header span, and the loop step jumps past the
                    // columns it covers.
                    ReportTableColumn col = columns[i];

                    
                    float width = columns.GetColumnWidth(i);
                        
                    //back
                    using (SolidBrush back = new SolidBrush(col.BackColor))
                        g.FillRectangle(back, x + cx + linewidth, y + linewidth, width - linewidth * 2, headersHeight - linewidth * 2);

                    //rect
                    g.DrawRectangle(pen, x + cx, y, width, headersHeight);

                    //content
                    if (col.Content != null)
                    {
                        col.Content.Reset();
                        cy = 0f;
                        while (true)
                        {
                            // Content is prepared again with the drawing width and header height,
                            // and its parts are drawn stacked from the top of the cell.
                            PreparePartResult result = col.Content.PrepareNextPart(g, width, headersHeight, headersHeight);
                            if (result == null)
                            {
                                break;
                            }

                            col.Content.DrawCurrentPart(g, x + cx, y + cy);

                            cy += result.Height;
                        }
                    }

                    cx += columns.GetColumnWidth(i);
                }
            }
            else
            {
                // The row uses its own cell merges, not the header's, so a row can span
                // differently from the header.
                ReportTableRow row = rows[currentPart - 1];

                for (int i = 0; i < columns.Count; i++)
                {
                    float width = row.GetCellWidth(i);
                    
                    //back
                    using (SolidBrush back = new SolidBrush(row.BackColor))
                        g.FillRectangle(back, x + linewidth + cx, y + linewidth, width - linewidth * 2, row.Height - linewidth * 2);

                    //rect
                    g.DrawRectangle(pen, x + cx, y, width, row.Height);

                    //content
                    if (row[i].Content != null)
                    {
                        row[i].Content.Reset();
                        cy = 0f;
                        while (true)
                        {
                            PreparePartResult result = row[i].Content.PrepareNextPart(g, width, row.Height, row.Height);
                            if (result == null)
                            {
                                break;
                            }

                            row[i].Content.DrawCurrentPart(g, x + cx, y + cy);

                            cy += result.Height;
                        }


                    }

                    // Advances by the width of this cell's span, then skips the merged cells it
                    // covers.
                    cx += row.GetCellWidth(i);
                    i += row.GetMergedCellsCount(i);
                }
            }
            pen.Dispose();
        }

        public override void Reset()
        {
            // Must be called before the first PrepareNextPart so that part numbering starts at the
            // header.
            currentPart = -1;
            headersHeight = 0f;
        }

        #endregion
    }
}
