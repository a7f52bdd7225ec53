using System;
using System.Windows.Forms;

using Soltebex.Forms;
using Soltebex.MD01M;
using Soltebex.Properties;
using Soltebex.Report;

namespace Soltebex
{
    /// <summary>
    /// Главное окно программы: вкладки с данными сеанса мониторирования и панель инструментов.
    /// </summary>
    public partial class MainForm : Form
    {
        private Patient patient;
        private MonitoringSession session;
        private bool sessionChanged = false;

        /// <summary>
        /// Создаёт пустое окно, без пациента и сеанса.
        /// </summary>
        public MainForm()
        {
            // CorrectionEditor subscribes to tabMain only when Env.MainForm is already set.
            Env.MainForm = this;
            InitializeComponent();
            ShowSession(null, null);
        }

        /// <summary>
        /// Создаёт окно, отображающее сеанс мониторирования пациента.
        /// </summary>
        public MainForm(Patient patient, MonitoringSession session)
        {
            Env.MainForm = this;
            InitializeComponent();
            ShowSession(patient, session);
        }

        /// <summary>
        /// Передаёт сеанс всем элементам окна.
        /// </summary>
        internal void ShowSession(Patient patient, MonitoringSession session)
        {
            if (this.session != null)
                this.session.Changed -= session_Changed;

            this.patient = patient;
            this.session = session;
            sessionChanged = false;

            // The list viewer picks the active measurement, so the graphs that follow it get the
            // session after it.
            enabledMeasurementListViewer.SelectedDay = null;
            cosinorGraph.SelectedDay = null;
            enabledMeasurementListViewer.Session = session;
            pulsationsGraph.Session = session;
            // The graph's frame around the clicked step reads the session, so it is drawn only with one.
            pulsationsGraph.DrawSelectedStageFrame = session != null;
            bellGraph.Session = session;
            disabledMeasurementListViewer.Session = session;
            correctionEditor.Session = session;
            reportViewer.Session = session;
            cosinorGraph.Session = session;

            cmbDay.Items.Clear();
            cmbDay.Items.Add("Все сутки");
            if (session != null)
            {
                int n = 1;
                foreach (Day day in session.Days)
                {
                    cmbDay.Items.Add("Сутки " + n + " (" + day.StartDate.ToString("dd.MM.yyyy") + ")");
                    n++;
                }
                session.Changed += session_Changed;
            }
            cmbDay.SelectedIndex = 0;

            Text = Resources.ProgramName;
            if (patient != null)
                Text += " - " + patient;
            if (session != null)
                Text += ", мониторирование от " + session.DateTime.ToString("dd.MM.yyyy HH:mm");

            cmbDay.Enabled = session != null;
            tlbConclusion.Enabled = session != null;
            tlbPrint.Enabled = session != null && patient != null;
            tlbReadDevice.Enabled = patient != null;
        }

        private void session_Changed(MonitoringSession sender)
        {
            sessionChanged = true;
        }

        /// <summary>
        /// Сохраняет пациента, если отображаемый сеанс изменился.
        /// </summary>
        private bool SaveChanges()
        {
            if (!sessionChanged || patient == null)
                return true;
            try
            {
                patient.Save();
                sessionChanged = false;
                return true;
            }
            catch (Exception ex)
            {
                return MessageBox.Show("Ошибка при сохранении пациента:\r\n" + ex.Message + "\r\nПродолжить без сохранения?",
                    Resources.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && !SaveChanges())
                e.Cancel = true;
        }

        private void cmbDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (session == null)
                return;
            Day day = null;
            if (cmbDay.SelectedIndex > 0)
                day = session.Days[cmbDay.SelectedIndex - 1];
            enabledMeasurementListViewer.SelectedDay = day;
            cosinorGraph.SelectedDay = day;
        }

        internal void tlbConclusion_Click(object sender, EventArgs e)
        {
            if (session == null)
                return;
            using (ConclusionEditorForm form = new ConclusionEditorForm(session))
            {
                form.ShowDialog();
            }
        }

        private void tlbPrint_Click(object sender, EventArgs e)
        {
            using (ReportDialog dialog = new ReportDialog(patient, session))
            {
                dialog.ShowDialog(this);
            }
        }

        private void tlbImport_Click(object sender, EventArgs e)
        {
            // The wizard saves the patient it imports into, so pending edits are saved first.
            if (!SaveChanges())
                return;
            using (ImportPatientWizard wizard = new ImportPatientWizard(patient))
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                    ShowSession(wizard.patient, wizard.session);
            }
        }

        private void tlbReadDevice_Click(object sender, EventArgs e)
        {
            if (patient == null || !SaveChanges())
                return;

            Device device = MD01M.MD01M.FindDevice();
            if (device == null)
            {
                MessageBox.Show("Монитор не найден", Resources.ProgramName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            MonitoringSession read = null;
            lblStatus.Text = "Чтение данных монитора...";
            prgRead.Value = 0;
            prgRead.Visible = true;
            Cursor = Cursors.WaitCursor;
            // Reading holds the UI thread: the window is repainted first (the prompt of FindDevice
            // has just closed over it).
            Refresh();
            try
            {
                device.ProgressChanged += device_ProgressChanged;
                read = device.ReadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка при чтении монитора:\r\n" + ex.Message, Resources.ProgramName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                device.Dispose();
                Cursor = Cursors.Default;
                prgRead.Visible = false;
                lblStatus.Text = string.Empty;
            }

            if (read == null)
            {
                MessageBox.Show("Мониторирование не завершено", Resources.ProgramName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            patient.Sessions.Add(read);
            ShowSession(patient, read);
            // A failed save is retried when the window closes.
            sessionChanged = true;
            SaveChanges();
        }

        private void device_ProgressChanged(Device sender, int percent)
        {
            // Reading runs on the UI thread, so the status strip is repainted at once.
            prgRead.Value = Math.Max(0, Math.Min(100, percent));
            statusMain.Refresh();
        }
    }
}
