/*
 * Builds a report block titled "Таблица измерений" with a table of eight columns: number, date and
 * time, SAD, DAD, SrAD, PAD, pulse and note. The constructor adds one row per measurement that the
 * session returns for the whole 24 h of the given day.
 */
using System;
using System.Drawing;
using TelnoNor.Reports;

namespace Soltebex.Report
{
    /// <summary>
    /// Report block listing the enabled measurements of one monitoring day, one table row each;
    /// night rows are shaded.
    /// </summary>
    internal class MeasuresListReportBlock : ElementsContainer
    {
        Font cellFont = new Font("Arial", 3f, FontStyle.Regular, GraphicsUnit.Millimeter);
        Font headFont = new Font("Arial", 3f, FontStyle.Bold, GraphicsUnit.Millimeter);

        public MeasuresListReportBlock(MonitoringSession session, Day day)
        {
            AddElement(new TextElement("Таблица измерений", new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter), Color.Black, Align.Center));

            ReportTable table = new ReportTable();
            // The eight widths total 190 (12 + 28 + 5 × 15 + 75); the cells array built for each
            // row must keep this column order.
            AddColumn(table, 12f, "№");
            AddColumn(table, 28f, "Время");
            AddColumn(table, 15f, "САД");
            AddColumn(table, 15f, "ДАД");
            AddColumn(table, 15f, "СрАД");
            AddColumn(table, 15f, "ПАД");
            AddColumn(table, 15f, "Пульс");
            AddColumn(table, 75f, "Примечание");

            foreach (Measurement m in session.GetMeasures(day, DayTime.Round))
            {
                ReportTableRow row = table.AddRow();
                if (!day.IsDay(m.DateTime))
                    row.BackColor = Color.WhiteSmoke;
                // Index 7, the note, is the only left-aligned cell, and a null note is printed as
                // an empty cell.
                string[] cells = { m.Number.ToString(), m.DateTime.ToString("dd.MM HH:mm"),
                    m.SAD.ToString(), m.DAD.ToString(), m.SrAD.ToString(), m.PAD.ToString(),
                    m.Pulse.ToString(), m.Note ?? string.Empty };
                for (int i = 0; i < cells.Length; i++)
                    row.Cells[i].Content = new TextElement(cells[i], cellFont, Color.Black, i == 7 ? Align.Left : Align.Center);
            }

            AddElement(table);
        }

        private void AddColumn(ReportTable table, float width, string title)
        {
            table.AddColumn(new ReportTableColumn(width, new TextElement(title, headFont, Color.Black, Align.Center), Color.Gainsboro));
        }
    }
}
