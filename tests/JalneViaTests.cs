using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalneVia;
using Xunit;

namespace Soltebex.Tests
{
    public class JalneViaTests
    {
        /// <summary>
        /// The grid with its mouse and key input reachable, as the user drives it.
        /// </summary>
        class Grid : PADataTable
        {
            public Grid()
            {
                AddColumn("№", 100, "N");
                AddColumn("Время", 100, "Time");
            }

            /// <summary>
            /// Middle of a cell; row -1 is the title row.
            /// </summary>
            MouseEventArgs At(int column, int row)
            {
                return new MouseEventArgs(MouseButtons.Left, 1, column * 100 + 50, (row + 1) * rowHeight + rowHeight / 2, 0);
            }

            public void Click(int column, int row) { OnMouseDown(At(column, row)); OnMouseUp(At(column, row)); }
            public void DoubleClick(int column, int row) { OnMouseDoubleClick(At(column, row)); }
            public void Press(Keys key) { OnKeyUp(new KeyEventArgs(key)); }
        }

        [Fact]
        public void ColumnsAreAddressedByKeyAndRowsAreAddedAndCleared()
        {
            Grid grid = new Grid();
            Assert.Throws<ArgumentException>(() => grid.AddColumn("Время", 40, "Time"));
            // As EnabledMeasurementListViewer fills it.
            for (int i = 1; i <= 3; i++)
            {
                PADataTableRow row = grid.AddRow();
                row["N"].Value = i;
                row["Time"].Value = "10:0" + i;
            }

            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("10:02", grid[1, 1].Value);
            Assert.Same(grid[1, 1], grid["Time", 1]);
            Assert.Equal(3, grid.Rows[2]["N"].Value);
            Assert.Throws<ArgumentOutOfRangeException>(() => grid.Rows[0]["SAD"]);
            // Rows hold one cell a column, so columns are locked once a row exists.
            Assert.Throws<Exception>(() => grid.AddColumn("САД", 33, "SAD"));

            grid.ClearRows();
            Assert.Empty(grid.Rows);
            grid.AddRow()["N"].Value = 7;
            Assert.Equal(7, grid["N", 0].Value);
        }

        [Fact]
        public void SelectionFollowsClicksAndArrowKeysAndRaisesSelectedCellChanged()
        {
            Grid grid = new Grid();
            for (int i = 0; i < 3; i++)
                grid.AddRow();
            List<PADataTableCell> events = new List<PADataTableCell>();
            grid.SelectedCellChanged += (sender, cell) => events.Add(cell);

            // Set in code (the viewer does so from the session): first cell, no event.
            grid.SelectedRow = grid.Rows[2];
            Assert.Same(grid[0, 2], grid.SelectedCell);
            Assert.Empty(events);

            grid.Click(1, 1);
            Assert.Same(grid.Rows[1], grid.SelectedRow);
            Assert.Equal(new[] { grid[1, 1] }, events);
            grid.Click(1, -1);
            Assert.Same(grid.Rows[1], grid.SelectedRow);
            Assert.Single(events);

            grid.Press(Keys.Down);
            Assert.Same(grid.Rows[2], grid.SelectedRow);
            Assert.Equal(2, events.Count);
            // The arrow keys keep the selected column.
            Assert.Same(grid[1, 2], events[1]);
            Assert.Same(grid.SelectedCell, events[1]);

            // Up from the first row moves nowhere and raises nothing.
            grid.SelectedRow = grid.Rows[0];
            grid.Press(Keys.Up);
            Assert.Same(grid.Rows[0], grid.SelectedRow);
            Assert.Equal(2, events.Count);

            // A hidden column takes no room: the first 100 px now show column 1.
            grid.Columns[0].Visible = false;
            grid.Click(0, 0);
            Assert.Same(grid[1, 0], grid.SelectedCell);
        }

        [Fact]
        public void EditedTextBecomesCellValueThroughItsParser()
        {
            using (Form form = new Form())
            {
                Grid grid = new Grid();
                grid.Size = new Size(300, 200);
                form.Controls.Add(grid);
                PADataTableRow row = grid.AddRow(false);
                PADataTableCell cell = row["Time"];
                cell.ValueParser = new Int32Parser();
                cell.Value = 5;
                form.Show();
                List<PADataTableCell> changed = new List<PADataTableCell>();
                grid.CellValueChanged += (sender, c) => changed.Add(c);
                TextBox editor = grid.Controls.OfType<TextBox>().Single();

                // A cell with no parser opens no editor.
                grid.Click(0, 0);
                grid.DoubleClick(0, 0);
                Assert.False(editor.Visible);

                grid.Click(1, 0);
                grid.DoubleClick(1, 0);
                Assert.True(editor.Visible);
                Assert.Equal("5", editor.Text);

                // Text the parser refuses keeps the editor open and the old value.
                editor.Text = "x";
                grid.Click(0, 0);
                Assert.True(editor.Visible);
                Assert.Equal(5, cell.Value);
                Assert.Empty(changed);

                editor.Text = "42";
                grid.Click(0, 0);
                Assert.False(editor.Visible);
                Assert.Equal(42, cell.Value);
                Assert.Equal(new[] { cell }, changed);
            }
        }
    }
}
