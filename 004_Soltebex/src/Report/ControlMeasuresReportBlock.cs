/*
 * Builds the report table of control measurements taken before and after monitoring. The
 * constructor adds a bold heading and five columns: a label, three attempts and the average.
 * AddMeasures then appends one section for each ControlMeasures: a shaded title row, a manual row,
 * a monitor row and a difference row. Every SAD/DAD pair is printed through Format.
 */
using System;
using System.Drawing;
using TelnoNor.Reports;

namespace Soltebex.Report
{
    /// <summary>
    /// Report block with the control measurements taken before and after the monitoring: the
    /// three manual and monitor attempts as SAD/DAD, their averages and the difference between
    /// the averages.
    /// </summary>
    internal class ControlMeasuresReportBlock : ElementsContainer
    {
        /// <summary>
        /// Field initializers run before the constructor body, so both fonts already exist when the
        /// constructor uses headFont for the heading.
        /// </summary>
        Font cellFont = new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter);
        Font headFont = new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);

        public ControlMeasuresReportBlock(MonitoringSession session)
        {
            AddElement(new TextElement("Контрольные измерения (САД/ДАД, мм рт.ст.)", headFont, Color.Black, Align.Center));

            ReportTable table = new ReportTable();
            // The column widths add up to 40 + 3×30 + 60 = 190.
            AddColumn(table, 40f, "Измерение");
            AddColumn(table, 30f, "Попытка 1");
            AddColumn(table, 30f, "Попытка 2");
            AddColumn(table, 30f, "Попытка 3");
            AddColumn(table, 60f, "Среднее");

            AddMeasures(table, "До мониторирования", session.BeforeControlMeasures);
            AddMeasures(table, "После мониторирования", session.AfterControlMeasures);

            AddElement(table);
        }

        private void AddMeasures(ReportTable table, string title, ControlMeasures measures)
        {
            ReportTableRow row = table.AddRow();
            row.BackColor = Color.WhiteSmoke;
            // Cells 0 to 4 are merged so the section title runs across the row.
            row.MergeCells(0, 4);
            row.Cells[0].Content = new TextElement(title, headFont, Color.Black, Align.Left);

            row = table.AddRow();
            row.Cells[0].Content = Text("вручную");
            // Attempt i goes to column i + 1, after the label column. With three attempts this
            // fills columns 1 to 3, and column 4 then takes the average.
            for (int i = 0; i < measures.Measurements.Length; i++)
                row.Cells[i + 1].Content = Text(Format(measures.Measurements[i].Manual));
            row.Cells[4].Content = Text(Format(measures.CalculateAverageManual()));

            row = table.AddRow();
            row.Cells[0].Content = Text("монитором");
            for (int i = 0; i < measures.Measurements.Length; i++)
                row.Cells[i + 1].Content = Text(Format(measures.Measurements[i].Hardware));
            row.Cells[4].Content = Text(Format(measures.CalculateAverageHardware()));

            // The difference row fills only the label and column 4, leaving the attempt cells
            // empty.
            row = table.AddRow();
            row.Cells[0].Content = Text("разница");
            row.Cells[4].Content = Text(Format(measures.CalculateDifference()));
        }

        private static string Format(SadDadPair pair)
        {
            // For Sad 120 and Dad 80 this gives "120/80".
            return pair.Sad + "/" + pair.Dad;
        }

        private void AddColumn(ReportTable table, float width, string title)
        {
            table.AddColumn(new ReportTableColumn(width, new TextElement(title, headFont, Color.Black, Align.Center), Color.Gainsboro));
        }

        private TextElement Text(string s)
        {
            return new TextElement(s, cellFont, Color.Black, Align.Center);
        }
    }
}
