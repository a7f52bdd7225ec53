/*
 * A WinForms grid control that paints its own title row and body rows, selects a cell on
 * left-click and edits that cell in place through a floating text box. Columns live in the nested
 * ColumnList, and each row holds one cell per column. Implementations of IStringParser, such as
 * Int32Parser and StringParser, convert between a cell's value and the editor's text. The first
 * AddRow locks the column list, so every column must be added before any row. Return, a mouse-down
 * on the table or leaving the editor commits an edit through the cell's parser, and a failed parse
 * keeps the editor open and turns it red.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace JalneVia
{
    /// <summary>
    /// Parser for cells that hold an int: it turns editor text into an int and turns the value back
    /// into text.
    /// </summary>
    public class Int32Parser : IStringParser
    {
        #region IStringParser Members

        object IStringParser.Parse(string str)
        {
            // int.Parse throws for text such as "abc" or a number beyond the Int32 range.
            // HideEditor catches that exception and colours the editor red.
            return int.Parse(str);
        }

        object IStringParser.DefaultValue
        {
            get { return 0; }
        }

        string IStringParser.ToString(object value)
        {
            // A null value shows as empty text, so the editor opens blank instead of throwing.
            if (value == null)
            {
                return string.Empty;
            }
            return value.ToString();
        }

        #endregion
    }

    public class PADataTable : UserControl
    {
        #region Event raise functions

        /// <summary>
        /// Raised after a left-click selects a cell and after OnKeyUp. Assigning SelectedCell or
        /// SelectedRow from code does not raise it.
        /// </summary>
        public delegate void SelectedCellChangedEventHandler(object sender, PADataTableCell cell);

        public event SelectedCellChangedEventHandler SelectedCellChanged;

        private void RaiseSelectedCellChangedEvent(PADataTableCell cell)
        {
            if (this.SelectedCellChanged != null)
            {
                this.SelectedCellChanged(this, cell);
            }
        }


        public delegate void CellValueChangedEventHandler(object sender, PADataTableCell cell);

        /// <summary>
        /// Raised only after the in-place editor commits a successful parse. Assigning a cell's
        /// Value directly raises nothing.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanged;

        private void RaiseCellValueChangedEvent(PADataTableCell cell)
        {
            if (this.CellValueChanged != null)
            {
                this.CellValueChanged(this, cell);
            }
        }


        #endregion

        #region class ColumnList
        /// <summary>
        /// Ordered column list for the table. It adds column-level merge spans for the title row
        /// and a change event that makes the table repaint.
        /// </summary>
        public class ColumnList : List<BravaVo>
        {
            public delegate void ChangedEventHandler(object sender);
            public event ChangedEventHandler Changed;

            private void RaiseChangedEvent()
            {
                if (Changed != null)
                {
                    Changed(this);
                }
            }

            /// <summary>
            /// Set by AddRow, and nothing shown clears it. While it is set, every AddColumn
            /// overload throws, because existing rows already hold one cell per column.
            /// </summary>
            bool locked;

            public ColumnList()
            {
            }

            #region KeyToIndex

            /// <summary>
            /// Returns the first column whose Key matches and throws ArgumentOutOfRangeException
            /// when none does. The row's string indexer uses it to turn a key into a cell position.
            /// </summary>
            public int KeyToIndex(string key)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].Key == key)
                    {
                        return i;
                    }
                }
                throw new ArgumentOutOfRangeException("key");
            }

            #endregion

            private void AddColumn(BravaVo column)
            {

                if (locked) throw new Exception("Locked");
                if (column == null) throw new NullReferenceException("column");
                // GetColumn returns null for a null or empty key, so any number of unkeyed columns
                // can be added. Only non-empty keys must be unique.
                if (GetColumn(column.Key) != null) throw new ArgumentException("Column with same key already exist");
                this.Add(column);
                // Forwards each column's own change to this list's Changed event, which the table
                // turns into a repaint.
                column.Changed += new BravaVo.ChangedEventHandler(column_Changed);
                RaiseChangedEvent();

            }


            public BravaVo AddColumn(string text, int width)
            {
                // The lock is checked before the column is built, so nothing is constructed once
                // rows exist.
                if (locked) throw new Exception("Locked");
                BravaVo column = new BravaVo(text, width);
                AddColumn(column);
                return column;
            }

            public BravaVo AddColumn(string text, int width, string key)
            {
                if (locked) throw new Exception("Locked");
                BravaVo column = new BravaVo(text, width, key);
                AddColumn(column);
                return column;
            }

            public BravaVo AddColumn(string text, int width, string key, bool readOnly)
            {
                if (locked) throw new Exception("Locked");
                BravaVo column = new BravaVo(text, width, key, readOnly);
                AddColumn(column);
                return column;
            }

            public BravaVo AddColumn(string text, int width, bool readOnly)
            {
                if (locked) throw new Exception("Locked");
                BravaVo column = new BravaVo(text, width, readOnly);
                AddColumn(column);
                return column;
            }


            public BravaVo GetColumn(int index)
            {
                if (index < 0 || index >= this.Count) throw new ArgumentOutOfRangeException("index");
                return this[index];
            }

            public BravaVo GetColumn(string key)
            {
                if (string.IsNullOrEmpty(key)) return null;
                foreach (BravaVo column in this)
                {
                    if (column.Key == key) return column;
                }
                return null;
            }

            /// <summary>
            /// Flags columns startIndex through endIndex - 1. A flag means the column joins the
            /// next one, so MergeColumns(1, 3) flags 1 and 2 and makes columns 1 to 3 one title
            /// cell. Equal indexes return before any range check. The last column can never be
            /// flagged, which keeps spans inside the list. These flags affect only the title row,
            /// because body rows use their own cell flags.
            /// </summary>
            public void MergeColumns(int startIndex, int endIndex)
            {
                if (startIndex == endIndex) return;
                if (endIndex < startIndex) throw new Exception("endIndex < startIndex");
                if (startIndex < 0 || startIndex >= this.Count) throw new ArgumentOutOfRangeException("startIndex");
                if (endIndex < 0 || endIndex >= this.Count) throw new ArgumentOutOfRangeException("endIndex");
                for (int i = startIndex; i < endIndex; i++)
                    this[i].Merged = true;
            }

            public void UnMergeColumns(int startIndex, int endIndex)
            {
                if (startIndex == endIndex) return;
                if (endIndex < startIndex) throw new Exception("endIndex < startIndex");
                if (startIndex < 0 || startIndex >= this.Count) throw new ArgumentOutOfRangeException("startIndex");
                if (endIndex < 0 || endIndex >= this.Count) throw new ArgumentOutOfRangeException("endIndex");
                for (int i = startIndex; i < endIndex; i++)
                    this[i].Merged = false;
            }

            /// <summary>
            /// Counts consecutive flagged columns from startIndex, which is how many following
            /// columns the span absorbs. With columns 1 and 2 flagged, it returns 2 for index 1, 1
            /// for index 2 and 0 for index 3.
            /// </summary>
            internal int GetMergedColumnsCount(int startIndex)
            {
                if (startIndex < 0 || startIndex >= this.Count) throw new ArgumentOutOfRangeException("startIndex");
                int ret = 0;
                for (int i = startIndex; i < this.Count; i++)
                {
                    if (this[i].Merged == false) break;
                    ret++;
                }
                return ret;
            }

            /// <summary>
            /// Sums the column's own width and the widths of the columns it absorbs. With widths
            /// 40, 50, 60 and 70 and columns 1 and 2 flagged, index 1 gives 50 + 60 + 70 = 180.
            /// </summary>
            internal int GetColumnWidth(int index)
            {
                if (index < 0 || index >= this.Count) throw new ArgumentOutOfRangeException("index");
                int merged = GetMergedColumnsCount(index);
                int ret = 0;
                for (int i = index; i < index + merged + 1; i++)
                    ret += this[i].Width;
                return ret;
            }

            void column_Changed(object sender)
            {
                RaiseChangedEvent();
            }

            internal bool Locked
            {
                get { return this.locked; }
                set { this.locked = value; }
            }



        }
        #endregion


        List<PADataTableRow> rows;
        ColumnList columns;

        /// <summary>
        /// Set by a click. Only the mouse handler assigns it.
        /// </summary>
        BravaVo selectedColumn;

        /// <summary>
        /// Pixel height of the title row and of every body row. It comes from Font.Height, so it is
        /// already at screen resolution. A font change overwrites any value assigned to this field.
        /// </summary>
        public int rowHeight;

        private System.Windows.Forms.VScrollBar vScroll;
        private System.Windows.Forms.TextBox txtEditor;

        /// <summary>
        /// Column widths are kept in 96-DPI units and multiplied by these factors when painting,
        /// hit-testing and placing the editor. At 144 DPI the factor is 1.5.
        /// </summary>
        private float scaleX;
        private float scaleY;

        private System.ComponentModel.IContainer components = null;

        public PADataTable()
        {
            this.InitializeComponent();
            this.vScroll.Width = SystemInformation.VerticalScrollBarWidth;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.rowHeight = this.Font.Height + 1;
            this.displayTitle = true;
            this.columns = new ColumnList();
            this.columns.Changed += new ColumnList.ChangedEventHandler(columns_Changed);
            this.rows = new List<PADataTableRow>();
            // A Graphics object is created only to read the screen DPI and is disposed right
            // after.
            Graphics g = this.CreateGraphics();
            this.scaleX = g.DpiX / 96;
            this.scaleY = g.DpiY / 96;
            g.Dispose();
        }



        /// <summary>
        /// The table-level AddColumn overloads forward to the column list, so they throw "Locked"
        /// once any row exists.
        /// </summary>
        public BravaVo AddColumn(string text, int width)
        {
            return this.columns.AddColumn(text, width);
        }


        public BravaVo AddColumn(string text, int width, string key)
        {
            return this.columns.AddColumn(text, width, key);
        }

        public BravaVo AddColumn(string text, int width, string key, bool readOnly)
        {
            return this.columns.AddColumn(text, width, key, readOnly);
        }

        public void MergeColumns(int startIndex, int endIndex)
        {
            this.columns.MergeColumns(startIndex, endIndex);
        }

        public void UnMergeColumns(int startIndex, int endIndex)
        {
            this.columns.UnMergeColumns(startIndex, endIndex);
        }




        /// <summary>
        /// Defaults to left alignment, the control's current BackColor and a read-only row.
        /// </summary>
        public PADataTableRow AddRow()
        {
            return AddRow(BravoNor.Left, this.BackColor, true);
        }

        public PADataTableRow AddRow(bool readOnly)
        {
            return AddRow(BravoNor.Left, this.BackColor, readOnly);
        }


        public PADataTableRow AddRow(BravoNor textAlign)
        {
            return AddRow(textAlign, this.BackColor, true);
        }

        public PADataTableRow AddRow(BravoNor textAlign, Color backColor)
        {
            return AddRow(textAlign, backColor, true);
        }

        /// <summary>
        /// Locks the columns, then builds one cell per column with a null value and no parser. A
        /// cell made this way cannot be edited until the caller clears ReadOnly on both the row and
        /// the cell and gives the cell a ValueParser.
        /// </summary>
        public PADataTableRow AddRow(BravoNor textAlign, Color backColor, bool readOnly)
        {
            this.columns.Locked = true;
            List<PADataTableCell> cells = new List<PADataTableCell>();
            for (int i = 0; i < this.columns.Count; i++)
            {
                PADataTableCell cell = new PADataTableCell(null);
                cell.TextAlign = textAlign;
                cell.ReadOnly = readOnly;
                cells.Add(cell);
            }
            // The row keeps a reference to the live column list to read widths, visibility and
            // keys.
            PADataTableRow row = new PADataTableRow(cells, this.columns);
            // The colour is captured now. OnPaint uses it only when it differs from the control's
            // BackColor at paint time.
            row.BackColor = backColor;
            row.ReadOnly = readOnly;
            this.rows.Add(row);
            return row;
        }



        /// <summary>
        /// Only the rows are cleared. The columns stay locked, and selectedRow and selectedCell
        /// keep their references.
        /// </summary>
        public void ClearRows()
        {
            this.rows.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Shows the bar only when the rows plus the title don't fit. Maximum adds LargeChange back
        /// because a scrollbar's Value only reaches Maximum - LargeChange + 1. Example: with 40
        /// rows, a client height of 200, rowHeight 20 and the title shown, LargeChange is the 9 rows
        /// below the title and Maximum is 40 - 10 + 9 = 39.
        /// </summary>
        private void SetScrollBar()
        {
            int titleCount = 0;
            if (this.displayTitle)
            {
                titleCount = 1;
            }

            if ((this.rows.Count + titleCount) * this.rowHeight > this.ClientSize.Height)
            {
                this.vScroll.LargeChange = Math.Max(0, this.ClientSize.Height / this.rowHeight - titleCount);
                this.vScroll.Maximum = this.rows.Count - this.ClientSize.Height / this.rowHeight + this.vScroll.LargeChange;
                this.vScroll.Visible = true;
            }
            else
            {
                // Resetting Value when everything fits makes sure painting starts again from row
                // 0.
                this.vScroll.Value = 0;
                this.vScroll.Visible = false;
            }
        }

        /// <summary>
        /// Returns -1 for the title row and for points past the last row. With the title shown,
        /// rowHeight 20 and scroll Value 3, y = 45 gives (45 - 20) / 20 + 3 = row 4.
        /// </summary>
        private int GetRowIndex(int controlY)
        {
            if (this.displayTitle)
            {
                if (controlY < this.rowHeight)
                {
                    return -1;
                }
                else
                {
                    controlY -= this.rowHeight;
                }
            }

            int cellRow = controlY / this.rowHeight + this.vScroll.Value;
            if (cellRow < this.rows.Count && cellRow >= 0)
            {
                return cellRow;

            }
            return -1;
        }

        /// <summary>
        /// Hit-tests against the selected row's merge layout, so it expects selectedRow to be set
        /// first, as MouseUp does. Points lying exactly on a border return -1. Hidden columns take
        /// no width, as in OnPaint.
        /// </summary>
        private int GetColumnIndex(int controlX)
        {
            float x = 0;
            for (int i = 0; i < this.columns.Count; i++)
            {
                if (!this.columns[i].Visible) continue;
                float width = this.selectedRow.GetCellWidth(i) * this.scaleX;
                int mergedCnt = this.selectedRow.GetMergedCellsCount(i);
                if (controlX > x && controlX < x + width)
                {
                    return i;
                }
                x += width;
                i += mergedCnt;
            }
            return -1;
        }

        private void ShowEditor()
        {
            if (this.selectedRow == null) return;
            if (this.selectedCell == null) return;
            // Rows and cells made by AddRow's default overloads are read-only, so only rows and
            // cells the caller has made editable reach the text box.
            if (this.selectedRow.ReadOnly || this.selectedCell.ReadOnly) return;
            if (this.selectedCell.ValueParser == null) return;
            int row = this.rows.IndexOf(this.selectedRow);
            int cell = this.selectedRow.Cells.IndexOf(this.selectedCell);
            if (this.selectedCell.TextAlign == BravoNor.Left)
            {
                this.txtEditor.TextAlign = HorizontalAlignment.Left;
            }
            if (this.selectedCell.TextAlign == BravoNor.Right)
            {
                this.txtEditor.TextAlign = HorizontalAlignment.Right;
            }
            if (this.selectedCell.TextAlign == BravoNor.Center)
            {
                this.txtEditor.TextAlign = HorizontalAlignment.Center;
            }
            // The +1 offset and the -1 on the width keep the text box inside the cell's drawn
            // border.
            this.txtEditor.Left = (int)(this.selectedRow.GetCellX(cell) * this.scaleX + 1);
            // Example: row 5 with scroll Value 2, rowHeight 20 and the title shown gives Top = 3 *
            // 20 + 1 + 20 = 81.
            this.txtEditor.Top = (row - this.vScroll.Value) * this.rowHeight + 1;
            if (this.displayTitle)
            {
                this.txtEditor.Top += this.rowHeight;
            }
            this.txtEditor.Height = this.rowHeight - 1;
            this.txtEditor.Width = (int)(this.selectedRow.GetCellWidth(cell) * this.scaleX - 1);
            this.txtEditor.Font = this.Font;
            this.txtEditor.Text = this.selectedCell.ValueParser.ToString(this.selectedCell.Value);
            this.txtEditor.BackColor = this.BackColor;
            this.txtEditor.Visible = true;
            this.txtEditor.Focus();
            this.txtEditor.SelectAll();
        }

        /// <summary>
        /// Commits the editor text into the selected cell through that cell's parser.
        /// </summary>
        private void HideEditor()
        {
            // Returns at once when the editor is hidden, so the repeated calls from MouseDown and
            // Leave do nothing.
            if (this.txtEditor.Visible == false) return;
            if (this.selectedCell == null) return;
            try
            {
                // Parse may throw. In that case Value stays unchanged, and the catch leaves the
                // editor visible with a red background so the text can be corrected.
                this.selectedCell.Value = this.selectedCell.ValueParser.Parse(this.txtEditor.Text);
                this.txtEditor.Visible = false;
                RaiseCellValueChangedEvent(this.selectedCell);
                // Moves focus back to the table so the arrow keys reach OnKeyUp again.
                this.Focus();
            }
            catch
            {
                this.txtEditor.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// The scroll Value is read only in OnPaint, so a repaint is all that scrolling needs.
        /// </summary>
        private void vScroll_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate();
        }

        private void columns_Changed(object sender)
        {
            this.Invalidate();
        }

        private void PADataTable_FontChanged(object sender, EventArgs e)
        {
            this.rowHeight = this.Font.Height + 1;
            this.Invalidate();
        }

        /// <summary>
        /// Edits the cell that the preceding mouse-up selected.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            ShowEditor();
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// MouseDown fires before MouseUp, so the edit is committed before MouseUp checks whether
        /// the editor is still visible.
        /// </summary>
        private void PADataTable_MouseDown(object sender, MouseEventArgs e)
        {
            HideEditor();
        }

        private void txtEditor_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                HideEditor();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape hides the editor without parsing, which discards the typed text and
                // leaves Value unchanged.
                this.txtEditor.Visible = false;
            }

        }

        private void PADataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // While a failed parse keeps the editor visible, clicks do not change the selection.
            if (this.txtEditor.Visible) return;
            if (e.Button == MouseButtons.Left)
            {
                int rowIndex = GetRowIndex((int)(e.Y + 0.5f));
                if (rowIndex == -1) return;
                // selectedRow is assigned before GetColumnIndex because the column hit-test reads
                // this row's merge flags. If the click lands on a border, the row stays selected
                // with the previous cell.
                this.selectedRow = this.rows[rowIndex];
                int colIndex = GetColumnIndex((int)(e.X + 0.5f));
                if (colIndex == -1) return;
                this.selectedRow = this.rows[rowIndex];
                this.selectedColumn = this.columns[colIndex];
                this.selectedCell = this.rows[rowIndex][colIndex];

                this.Invalidate();

                RaiseSelectedCellChangedEvent(this.selectedCell);

            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The scrollbar is recomputed on every paint, so it follows changes in row count and
            // size. ResizeRedraw makes a resize trigger a paint.
            this.SetScrollBar();

            e.Graphics.Clear(this.BackColor);

            if (this.columns.Count == 0) return;
            float x = 0;
            float y = 0;

            SolidBrush textBrush = new SolidBrush(this.ForeColor);
            SolidBrush titleBackBrush = new SolidBrush(Color.Silver);
            SolidBrush backBrush = new SolidBrush(this.BackColor);
            // Shading for alternate rows is about 10% darker than the background. For example, a
            // channel value of 255 becomes 231.
            SolidBrush alternateBackBrush = new SolidBrush(Color.FromArgb(
                (int)(this.BackColor.R / 1.1),
                (int)(this.BackColor.G / 1.1),
                (int)(this.BackColor.B / 1.1)));

            if (displayTitle == true)
            {
                // The title uses column-level merge flags. A hidden column is skipped and takes no
                // width, and i jumps past the columns a span absorbs.
                for (int i = 0; i < this.columns.Count; i++)
                {
                    if (this.columns[i].Visible)
                    {
                        float width = this.columns.GetColumnWidth(i) * scaleX;
                        string text = this.columns[i].Text;
                        if (text == null)
                        {
                            text = string.Empty;
                        }
                        SizeF textSize = e.Graphics.MeasureString(text, this.Font);
                        float textX = x + (width - textSize.Width) / 2f;
                        float textY = y + (rowHeight - textSize.Height) / 2f;
                        e.Graphics.FillRectangle(titleBackBrush, x, y, width, rowHeight);
                        e.Graphics.DrawRectangle(Pens.Black, x, y, width, rowHeight);
                        e.Graphics.DrawString(text, this.Font, textBrush, textX, textY);
                        x += width;
                        i += this.columns.GetMergedColumnsCount(i);
                    }
                }

                y += rowHeight;
            }


            // Number of whole client heights of rows, cut to the rows left after the scroll
            // offset. With 10 rows, Value 8, height 200 and rowHeight 20, this gives 10, which is
            // reduced to 10 - 8 = 2.
            int rowCount = this.ClientSize.Height / this.rowHeight;
            if ((vScroll.Value + rowCount) >= rows.Count)
            {
                rowCount = rows.Count - vScroll.Value;
            }
            // The brushes are disposed on this early return as well as at the end.
            if (rowCount == 0)
            {
                textBrush.Dispose();
                titleBackBrush.Dispose();
                backBrush.Dispose();
                alternateBackBrush.Dispose();
                return;
            }

            for (int r = vScroll.Value; r < vScroll.Value + rowCount; r++)
            {
                x = 0;
                PADataTableRow row = this.rows[r];

                // Body cells use each row's own merge flags, so different rows can span different
                // columns.
                for (int i = 0; i < this.columns.Count; i++)
                {
                    if (this.columns[i].Visible)
                    {

                        PADataTableCell cell = row[i];
                        int mergedCnt = row.GetMergedCellsCount(i);
                        float width = row.GetCellWidth(i) * scaleX;
                        string text;
                        if (cell.Value == null)
                        {
                            text = string.Empty;
                        }
                        else if (cell.ValueParser == null)
                        {
                            text = cell.Value.ToString();
                        }
                        else
                        {
                            text = cell.ValueParser.ToString(cell.Value);
                        }
                        SizeF textSize = e.Graphics.MeasureString(text, this.Font);
                        float textX = 0f;
                        float textY = 0f;
                        if (cell.TextAlign == BravoNor.Left)
                        {
                            textX = x;
                            textY = y + (rowHeight - textSize.Height) / 2f;
                        }
                        else if (cell.TextAlign == BravoNor.Center)
                        {
                            textX = x + (width - textSize.Width) / 2f;
                            textY = y + (rowHeight - textSize.Height) / 2f;
                        }
                        else if (cell.TextAlign == BravoNor.Right)
                        {
                            textX = x + (width - textSize.Width);
                            textY = y + (rowHeight - textSize.Height) / 2f;
                        }

                        // Later checks override earlier ones. The order is alternate shading, then
                        // a row colour that differs from BackColor, then the selected cell, then a
                        // selected read-only row, whose cells all take the highlight.
                        Brush bkBrush = backBrush;
                        SolidBrush rowBackBrush = null;
                        Brush ftBrush = textBrush;
                        if (this.alternateRowsLight == true)
                        {
                            if (r % 2 == 0)
                            {
                                bkBrush = backBrush;
                            }
                            else
                            {
                                bkBrush = alternateBackBrush;
                            }
                        }
                        // When a row's colour differs, a new brush is made for each cell and
                        // disposed right after that cell is drawn.
                        if (row.BackColor != this.BackColor)
                        {
                            rowBackBrush = new SolidBrush(row.BackColor);
                            bkBrush = rowBackBrush;
                        }
                        if (cell == this.selectedCell)
                        {
                            bkBrush = SystemBrushes.Highlight;
                            ftBrush = SystemBrushes.HighlightText;
                        }
                        if (this.selectedRow == row && this.selectedRow.ReadOnly)
                        {
                            bkBrush = SystemBrushes.Highlight;
                            ftBrush = SystemBrushes.HighlightText;
                        }
                        e.Graphics.FillRectangle(bkBrush, x, y, width, rowHeight);
                        e.Graphics.DrawRectangle(Pens.Black, x, y, width, rowHeight);
                        e.Graphics.DrawString(text, this.Font, ftBrush, textX, textY);
                        if (rowBackBrush != null) rowBackBrush.Dispose();
                        x += width;
                        i += mergedCnt;
                    }
                }
                y += rowHeight;
            }
            textBrush.Dispose();
            titleBackBrush.Dispose();
            backBrush.Dispose();
            alternateBackBrush.Dispose();
        }

        /// <summary>
        /// When true, the title takes one row height at the top. GetRowIndex, ShowEditor and
        /// SetScrollBar all add that offset.
        /// </summary>
        private bool displayTitle;

        public bool DisplayTitle
        {
            get { return this.displayTitle; }
            set
            {
                this.displayTitle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Shading goes by the absolute row index r, not the row's position on screen, so it stays
        /// with a row as the view scrolls.
        /// </summary>
        private bool alternateRowsLight;

        public bool AlternateRowsColor
        {
            get { return this.alternateRowsLight; }
            set
            {
                this.alternateRowsLight = value;
                this.Invalidate();
            }
        }



        private PADataTableCell selectedCell;

        /// <summary>
        /// Assigning this only repaints. It raises no event and does not change SelectedRow.
        /// </summary>
        public PADataTableCell SelectedCell
        {
            get { return this.selectedCell; }
            set 
            { 
                this.selectedCell = value;
                this.Invalidate();
            }
        }
        private PADataTableRow selectedRow;

        /// <summary>
        /// Selects the row's first cell. Null clears only the row and leaves selectedCell as it
        /// was. A row with no cells throws on Cells[0].
        /// </summary>
        public PADataTableRow SelectedRow
        {
            get { return this.selectedRow; }
            set
            {
                this.selectedRow = value;
                if (value == null)
                {
                    return;
                }
                SelectedCell = value.Cells[0];
                this.Invalidate();
            }
        }



        /// <summary>
        /// Returns a read-only view. Columns and rows are added only through AddColumn and AddRow.
        /// </summary>
        public ReadOnlyCollection<BravaVo> Columns
        {
            get { return this.columns.AsReadOnly(); }
        }

        public ReadOnlyCollection<PADataTableRow> Rows
        {
            get { return this.rows.AsReadOnly(); }
        }

        /// <summary>
        /// The column index comes first and the row index second, and both are range-checked.
        /// </summary>
        public PADataTableCell this[int columnIndex, int rowIndex]
        {
            get
            {
                if (columnIndex < 0 || columnIndex >= this.columns.Count) throw new ArgumentOutOfRangeException("columnIndex");
                if (rowIndex < 0 || rowIndex >= this.rows.Count) throw new ArgumentOutOfRangeException("rowIndex");
                return this.rows[rowIndex].Cells[columnIndex];

            }
        }

        /// <summary>
        /// The key is resolved by the row. A null or empty key returns null, and an unknown key
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public PADataTableCell this[string columnKey, int rowIndex]
        {
            get
            {
                if (rowIndex < 0 || rowIndex >= this.rows.Count) throw new ArgumentOutOfRangeException("rowIndex");
                return this.rows[rowIndex][columnKey];

            }
        }

        private void txtEditor_Leave(object sender, EventArgs e)
        {
            HideEditor();
        }

        /// <summary>
        /// Up and Down move to the previous or next row and keep the same column. Other keys leave
        /// the index unchanged, so the same row is selected again and the event is raised again.
        /// When the selected cell is not in the row, cellIndex is -1 and the first cell stays
        /// selected.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.selectedRow == null)
            {
                return;
            }
            int index = this.rows.IndexOf(this.selectedRow);
            int cellIndex = this.selectedRow.Cells.IndexOf(this.selectedCell);
            if (e.KeyCode == Keys.Up)
            {
                index--;
            }
            else if (e.KeyCode == Keys.Down)
            {
                index++;
            }
            if (index >= 0 && index < this.rows.Count)
            {
                this.SelectedRow = this.rows[index];
                if (cellIndex != -1)
                {
                    this.selectedCell = this.rows[index][cellIndex];
                }
                RaiseSelectedCellChangedEvent(this.SelectedCell);
            }
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Sends focus back to the table so that key presses go to OnKeyUp instead of the
        /// scrollbar.
        /// </summary>
        private void vScroll_Enter(object sender, EventArgs e)
        {
            this.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Компонент Windows Form Designer

        /// <summary>
        /// Требуемый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.vScroll = new System.Windows.Forms.VScrollBar();
            this.txtEditor = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // vScroll
            // 
            this.vScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScroll.Location = new System.Drawing.Point(283, 0);
            this.vScroll.Name = "vScroll";
            this.vScroll.Size = new System.Drawing.Size(17, 288);
            this.vScroll.TabIndex = 2;
            this.vScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScroll_Scroll);
            this.vScroll.Enter += new System.EventHandler(this.vScroll_Enter);
            // 
            // txtEditor
            // 
            this.txtEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditor.Location = new System.Drawing.Point(0, 0);
            this.txtEditor.Margin = new System.Windows.Forms.Padding(6);
            this.txtEditor.Name = "txtEditor";
            this.txtEditor.Size = new System.Drawing.Size(200, 24);
            this.txtEditor.TabIndex = 3;
            this.txtEditor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEditor.Visible = false;
            this.txtEditor.Leave += new System.EventHandler(this.txtEditor_Leave);
            this.txtEditor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEditor_KeyUp);
            // 
            // PADataTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.txtEditor);
            this.Controls.Add(this.vScroll);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "PADataTable";
            this.Size = new System.Drawing.Size(300, 288);
            this.FontChanged += new System.EventHandler(this.PADataTable_FontChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PADataTable_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PADataGrid_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

    /// <summary>
    /// Parser for text cells. Parse returns the editor text unchanged, so a commit through it
    /// cannot fail.
    /// </summary>
    public class StringParser : IStringParser
    {
        #region IStringParser Members

        object IStringParser.Parse(string str)
        {
            return str;
        }

        object IStringParser.DefaultValue
        {
            get { return string.Empty; }
        }

        string IStringParser.ToString(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.ToString();
        }

        #endregion
    }
}
