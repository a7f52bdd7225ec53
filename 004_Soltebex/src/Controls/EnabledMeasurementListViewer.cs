/*
 * Shows a monitoring session's measurements in a table, one row per measurement, for every day of
 * the session or for one chosen day, and keeps the selected row in step with the session's active
 * measurement. Assigning Session detaches from the old session, fills the table, pushes the
 * current selection to the session, then subscribes to its Changed and ActiveMeasurementChanged
 * events. Each Changed event rebuilds all rows from scratch. Rows are tied back to measurements
 * only through the number stored in the "N" column, which the delete, edit and selection handlers
 * pass to FindMeasurement.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using JalneVia;

namespace Soltebex.Controls
{
    /// <summary>
    /// Класс, отображающий список измерений состоящий из точек с включёнными измерениями. Доступно удаление измерений
    /// и их просмотр с выводом на график.
    /// </summary>
    public partial class EnabledMeasurementListViewer : UserControl
    {
        private MonitoringSession session;
        /// <summary>
        /// A null value means every day of the session is listed; a non-null day narrows the table
        /// to that day alone.
        /// </summary>
        private Day selectedDay;

        /// <summary>
        /// Конструктор нового экземпляра класса <see cref="Soltebex.Controls.EnabledMeasurementListViewer"/>.
        /// </summary>
        public EnabledMeasurementListViewer()
        {
            InitializeComponent();
            // Инициализация списка
            dgMeasurements.AddColumn("№", 24, "N");
            dgMeasurements.AddColumn("Время", 40, "Time");
            dgMeasurements.AddColumn("САД", 33, "SAD");
            dgMeasurements.AddColumn("СрАД", 35, "SrAD");
            dgMeasurements.AddColumn("ДАД", 33, "DAD");
            dgMeasurements.AddColumn("Пульс", 40, "Pulse");
            dgMeasurements.AddColumn("ПАД", 35, "PAD");
            // This column must stay last, because session_Changed shows or hides the column at
            // index Columns.Count - 1.
            dgMeasurements.AddColumn("П", 15, "Orientation");
        }

        /// <summary>
        /// Для внутреннего использования.
        /// </summary>
        /// <param name="sender">Некоторый сеанс.</param>
        private void session_Changed(MonitoringSession sender)
        {
            // Rows are never updated in place; every call clears the table and adds all rows
            // again.
            dgMeasurements.ClearRows();
            List<Day> days = new List<Day>();
            if (selectedDay == null)
            {
                days.AddRange(session.Days);
            }
            else
            {
                days.Add(selectedDay);
            }

            // The orientation column is shown only when the session's orientation detector is
            // enabled.
            if (!session.OrientDetectorEnabled)
            {
                dgMeasurements.Columns[dgMeasurements.Columns.Count - 1].Visible = false;
            }
            else
            {
                dgMeasurements.Columns[dgMeasurements.Columns.Count - 1].Visible = true;
            }
            
            foreach (Day day in days)
            {
                // Rows are added in the order GetMeasures returns them, which
                // Session_ActiveMeasurementChanged relies on when it maps a list index to a row
                // index.
                List<Measurement> measures = session.GetMeasures(day, DayTime.Round);
                foreach (Measurement measure in measures)
                {
                    PADataTableRow newRow = dgMeasurements.AddRow();
                    // Measurements that day.IsDay accepts get a white row, the rest a gainsboro
                    // one.
                    if (day.IsDay(measure.DateTime))
                    {
                        newRow.BackColor = Color.White;
                    }
                    else
                    {
                        newRow.BackColor = Color.Gainsboro;
                    }

                    // This check runs after the day/night colouring, so an edited measurement is
                    // always salmon whatever its time.
                    if (session.IsMeasurementEdited(measure))
                    {
                        newRow.BackColor = Color.Salmon;
                    }
                    // The number is the row's key: the handlers cast this value back to int and
                    // look the measurement up with it.
                    newRow["N"].Value = measure.Number;
                    newRow["Time"].Value = measure.DateTime.ToString("HH:mm");
                    newRow["SAD"].Value = measure.SAD;
                    newRow["SrAD"].Value = measure.SrAD;
                    newRow["DAD"].Value = measure.DAD;
                    newRow["Pulse"].Value = measure.Pulse;
                    newRow["PAD"].Value = measure.PAD;
                    // Horizontal is shown as "|"; every other orientation value is shown as "-".
                    if (measure.Orientation == Orientation.Horizontal)
                    {
                        newRow["Orientation"].Value = "|";
                    }
                    else
                    {
                        newRow["Orientation"].Value = "-";
                    }
                    
                    foreach (PADataTableCell cell in newRow.Cells)
                    {
                        cell.TextAlign = JalneVia.BravoNor.Center;
                    }
                    
                }
                    
            }
            // Выделение активного измерения
            if (session.ActiveMeasurement != null)
            {
                // The loop does not stop at the first match, so if two rows carried the same
                // number the later one would end up selected.
                foreach (PADataTableRow row in dgMeasurements.Rows)
                {
                    if ((int)row["N"].Value == session.ActiveMeasurement.Number)
                    {
                        dgMeasurements.SelectedRow = row;
                    }
                }
            }
        }

        /// <summary>
        /// Событие: щелчок на кнопке "Удалить". удаляет выбранное измерение.
        /// </summary>
        /// <param name="sender">Объект вызвавний событие.</param>
        /// <param name="e">Аргументы события.</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgMeasurements.SelectedRow == null)
            {
                return;
            }
            // The row is not removed here; the measurement is only marked UserDeleted, and then
            // the session's first active measurement becomes the active one.
            int number = (int)dgMeasurements.SelectedRow["N"].Value;
            Measurement meas = session.FindMeasurement(number);
            meas.Error = MeasureError.UserDeleted;
            session.ActiveMeasurement = session.FindFirstActiveMeasurement();
        }

        /// <summary>
        /// Событие: изменение выбранной ячейки.
        /// </summary>
        /// <param name="sender">Список измерений.</param>
        /// <param name="cell">Выбранная ячейка.</param>
        private void dgMeasurements_SelectedCellChanged(object sender, PADataTableCell cell)
        {
            // The handler reads the table's selected row rather than the cell argument, which is
            // why the Session setter can call it with a null cell.
            if (dgMeasurements.SelectedRow == null)
            {
                return;
            }
            int number = (int)dgMeasurements.SelectedRow["N"].Value;
            Measurement meas = session.FindMeasurement(number);
            // Setting the session's active measurement can raise ActiveMeasurementChanged, which
            // brings this table back to the matching row.
            session.ActiveMeasurement = meas;
        }

        /// <summary>
        /// Событие щелчка на кнопке "Редактировать". Вызов диалогового окна-просмотрщика измерения.
        /// </summary>
        /// <param name="sender">Объект вызвавший событие.</param>
        /// <param name="e">Аргументы события.</param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgMeasurements.SelectedRow == null)
            {
                return;
            }
            int number = (int)dgMeasurements.SelectedRow["N"].Value;
            Measurement meas = session.FindMeasurement(number);
            new EnabledMeasurementViewDialog(session, meas).ShowDialog();
        }

        /// <summary>
        /// Событие: два щелчка мышью по списку измерений.
        /// </summary>
        /// <param name="sender">Список измерений.</param>
        /// <param name="e">Аргументы события.</param>
        private void dgMeasurements_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Passing null for the event arguments works because btnEdit_Click reads neither of
            // its parameters.
            btnEdit_Click(this, null);
        }

        /// <summary>
        /// Действие в случае изменения активного измерения.
        /// </summary>
        /// <param name="sender">Сеанс</param>
        private void Session_ActiveMeasurementChanged(MonitoringSession sender)
        {
            // The position in the list is used directly as a row index. This matches because
            // session_Changed builds the rows in the same order from the same call. A measurement
            // not in the list gives -1 and leaves the selection unchanged.
            int idx=session.GetMeasures(selectedDay, DayTime.Round).IndexOf(session.ActiveMeasurement);
            if (idx == -1) { return; }
            dgMeasurements.SelectedRow = dgMeasurements.Rows[idx];
        }

        /// <summary>
        /// Сеанс связи.
        /// </summary>
        public MonitoringSession Session
        {
            get
            {
                return session;
            }
            set
            {
                // Detaching from the previous session first stops its events from rebuilding this
                // table after it has been replaced.
                if (session != null)
                {
                    session.Changed -= session_Changed;
                    session.ActiveMeasurementChanged -= Session_ActiveMeasurementChanged;
                }
                session = value;
                // Clearing a null session empties the table and leaves no event handlers attached.
                if (session == null)
                {
                    dgMeasurements.ClearRows();
                    return;
                }
                // The table is filled before subscribing, so this first fill is a direct call and
                // not one triggered by an event.
                session_Changed(session);
                // This pushes whatever row session_Changed selected back to the session as its
                // active measurement; with no selected row it does nothing.
                dgMeasurements_SelectedCellChanged(dgMeasurements, null);
                session.Changed += session_Changed;
                session.ActiveMeasurementChanged += Session_ActiveMeasurementChanged;
            }
        }

        /// <summary>
        /// День в списке которого происходит отображение измерений.
        /// </summary>
        public Day SelectedDay
        {
            get
            {
                return selectedDay;
            }
            set
            {
                // With a session present the table is rebuilt at once; without one, the day only
                // takes effect when Session is next assigned.
                selectedDay = value;
                if (session != null)
                {
                    session_Changed(session);
                }
            }
        }
    }
}
