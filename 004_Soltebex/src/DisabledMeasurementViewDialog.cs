using System;
using System.Windows.Forms;

namespace Soltebex
{
    /// <summary>
    /// Диалог просмотра измерения, которое не попадает в расчёт
    /// </summary>
    public partial class DisabledMeasurementViewDialog : Form
    {
        /// <summary>
        /// Конструктор диалога
        /// </summary>
        /// <param name="measurement">Отбракованное измерение</param>
        public DisabledMeasurementViewDialog(Measurement measurement)
        {
            InitializeComponent();

            lblNumber.Text += measurement.Number.ToString();
            lblTime.Text += measurement.DateTime.ToString("dd.MM.yyyy HH.mm");
            lblSAD.Text += FormatValue(measurement.SAD);
            lblDAD.Text += FormatValue(measurement.DAD);
            lblSrAD.Text += FormatValue(measurement.SrAD);
            lblPulse.Text += FormatValue(measurement.Pulse);
            lblError.Text += GetErrorText(measurement.Error);
            lblStages.Text += measurement.PulsationsStages.Count.ToString();
            lblNote.Text += measurement.Note;
        }

        // Нулевое значение означает, что прибор его не определил.
        private static string FormatValue(byte value)
        {
            return value == 0 ? "—" : value.ToString();
        }

        /// <summary>
        /// Код ошибки и её причина.
        /// </summary>
        internal static string GetErrorText(MeasureError error)
        {
            string reason;
            switch (error)
            {
                case MeasureError.None:
                    reason = "нет ошибки";
                    break;
                case MeasureError.Canceled:
                    reason = "измерение отменено";
                    break;
                case MeasureError.UserDeleted:
                    reason = "удалено пользователем";
                    break;
                case MeasureError.OutOfDropLimits:
                    reason = "САД или ДАД вне пределов отбраковки";
                    break;
                default:
                    reason = "ошибка прибора (0x" + ((byte)error).ToString("X2") + ")";
                    break;
            }
            return ((byte)error) + " — " + reason;
        }
    }
}
