using System;
using System.Drawing;
using TelnoNor.Reports;

namespace Soltebex.Report
{
    /// <summary>
    /// Report block with the mean, standard deviation, minimum and maximum of SAD, SrAD, DAD,
    /// pulse and PAD for the day, the night and the whole 24 h of one monitoring day. Means and
    /// deviations that have thresholds carry their verbal class.
    /// </summary>
    internal class DayStatsReportBlock : ElementsContainer
    {
        static readonly DayTime[] times = { DayTime.Day, DayTime.Night, DayTime.Round };
        static readonly string[] timeNames = { "день", "ночь", "сутки" };

        Font cellFont = new Font("Arial", 3.5f, FontStyle.Regular, GraphicsUnit.Millimeter);
        Font headFont = new Font("Arial", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);
        MonitoringSession session;

        public DayStatsReportBlock(MonitoringSession session, Day day)
        {
            this.session = session;
            AddElement(new TextElement("Средние, максимальные и минимальные величины", headFont, Color.Black, Align.Center));

            ReportTable table = new ReportTable();
            AddColumn(table, 26f, "Показатель");
            AddColumn(table, 16f, "Период");
            AddColumn(table, 62f, "Среднее");
            AddColumn(table, 46f, "Станд. отклонение");
            AddColumn(table, 20f, "Мин.");
            AddColumn(table, 20f, "Макс.");

            MeasurementList[] lists = new MeasurementList[times.Length];
            for (int i = 0; i < times.Length; i++)
                lists[i] = session.GetMeasures(day, times[i]);

            // The last two arguments are the parameters whose thresholds classify the mean and
            // the deviation; SrAD and pulse have none.
            AddParameter(table, lists, "САД, мм рт.ст.", m => m.SAD, ParameterType.SAD, ParameterType.VAR1SAD);
            AddParameter(table, lists, "СрАД, мм рт.ст.", m => m.SrAD, null, null);
            AddParameter(table, lists, "ДАД, мм рт.ст.", m => m.DAD, ParameterType.DAD, ParameterType.VAR1DAD);
            AddParameter(table, lists, "Пульс, уд/мин", m => m.Pulse, null, null);
            AddParameter(table, lists, "ПАД, мм рт.ст.", m => m.PAD, ParameterType.PAD, null);

            AddElement(table);
        }

        private void AddParameter(ReportTable table, MeasurementList[] lists, string name,
            Func<Measurement, int> value, ParameterType? meanParameter, ParameterType? sdParameter)
        {
            for (int i = 0; i < times.Length; i++)
            {
                ReportTableRow row = table.AddRow();
                row.Cells[0].Content = Text(i == 0 ? name : string.Empty);
                row.Cells[1].Content = Text(timeNames[i]);
                MeasurementList list = lists[i];
                if (list.Count == 0)
                {
                    row.Cells[2].Content = Text("нет измерений");
                    continue;
                }

                double sum = 0;
                int min = int.MaxValue;
                int max = int.MinValue;
                foreach (Measurement m in list)
                {
                    sum += value(m);
                    min = Math.Min(min, value(m));
                    max = Math.Max(max, value(m));
                }
                double mean = sum / list.Count;
                double squares = 0;
                foreach (Measurement m in list)
                    squares += (value(m) - mean) * (value(m) - mean);
                // Sample standard deviation; a single measurement has none.
                double sd = list.Count > 1 ? Math.Sqrt(squares / (list.Count - 1)) : 0;

                row.Cells[2].Content = Text(Describe(mean, meanParameter, times[i]));
                row.Cells[3].Content = Text(Describe(sd, sdParameter, times[i]));
                row.Cells[4].Content = Text(min.ToString());
                row.Cells[5].Content = Text(max.ToString());
            }
        }

        /// <summary>
        /// The value rounded to a whole number, followed by its verbal class and range when the
        /// session's thresholds have one for it, e.g. "128 норма (≥100 и ≤135)".
        /// </summary>
        private string Describe(double value, ParameterType? parameter, DayTime time)
        {
            int rounded = (int)Math.Round(value);
            Threshold th = parameter == null ? null : session.Thresholds.GetThreshold(rounded, parameter.Value, time);
            return th == null ? rounded.ToString() : rounded + " " + th;
        }

        private void AddColumn(ReportTable table, float width, string title)
        {
            table.AddColumn(new ReportTableColumn(width, new TextElement(title, headFont, Color.Black, Align.Center), Color.Gainsboro));
        }

        private TextElement Text(string s)
        {
            return new TextElement(s, cellFont, Color.Black, Align.Left);
        }
    }
}
