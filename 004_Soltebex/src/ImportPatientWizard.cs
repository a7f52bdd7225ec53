/*
 * Runs a two-step import wizard that picks a patient and then an RPT file, and turns that file
 * into a monitoring session saved with the patient. NextStep builds each step's control, and
 * PrepareNextStep checks that step's input before moving on. Process then reads the chosen file
 * through MonitoringSession.FromRPT, adds the session to the patient and saves the patient. The
 * chosen patient and the imported session are kept in public fields.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Soltebex
{
    public partial class ImportPatientWizard : Wizard
    {
        /// <summary>
        /// Patient handed in by the caller, used to preset the selection on the first step.
        /// </summary>
        Patient initialPatient;
        public Patient patient;
        public MonitoringSession session;
        SelectPatientControl selectPatientControl;
        SelectFileControl selectFileControl;
        public ImportPatientWizard(Patient initialPatient)
            : base()
        {
            InitializeComponent();
            this.initialPatient = initialPatient;
        }
        /// <summary>
        /// Создает элементы управления отображаемые на текущем шаге
        /// </summary>
        protected override void NextStep(int stepNumber)
        {
            if (stepNumber == 0)
            {
                Ready(false);
                CanBack(false);
                // Each control is made once and then reused, so returning to a step shows the
                // earlier choice again.
                if (selectPatientControl == null)
                    selectPatientControl = new SelectPatientControl(initialPatient);
                selectPatientControl.Dock = DockStyle.Fill;
                SetContent(selectPatientControl);
                SetStepDescription("Выберите пациента");
            }
            else if (stepNumber == 1)
            {
                CanBack(true);
                Ready(true);
                if (selectFileControl == null)
                {
                    selectFileControl = new SelectFileControl();
                    // Registers the RPT extension and its label with the file picker.
                    selectFileControl.AddExtension("rpt", "Файлы RPT");
                }
                selectFileControl.Dock = DockStyle.Fill;
                SetContent(selectFileControl);
                SetStepDescription("Выберите файл RPT");
            }
        }
        protected override bool PrepareNextStep(int stepNumber)
        {
            if (stepNumber == 0)
            {
                // Refuses to leave the first step until a patient is chosen; otherwise the choice
                // is copied to the patient field that Process uses.
                if (selectPatientControl.Patient == null)
                {
                    MessageBox.Show("Пациент не выбран", Properties.Resources.ProgramName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
                patient = selectPatientControl.Patient;
                return true;
            }
            else if (stepNumber == 1)
            {
                // A name made only of blanks counts as no file, and a name that does not exist on
                // disk is refused, so Process only gets an existing path.
                if (selectFileControl.FileName.Trim() == string.Empty)
                {
                    MessageBox.Show("Файл не выбран", Properties.Resources.ProgramName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
                if (File.Exists(selectFileControl.FileName) == false)
                {
                    MessageBox.Show("Файл не существует", Properties.Resources.ProgramName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
                Ready(true);
                return true;
            }
            // Any other step number is refused.
            return false;
        }
        protected override bool Process()
        {
            try
            {
                string rptFile = selectFileControl.FileName;
                // Drops the last four characters, so "C:\data\x.rpt" reaches FromRPT as
                // "C:\data\x".
                rptFile = rptFile.Substring(0, rptFile.Length - 4);
                session = MonitoringSession.FromRPT(rptFile);
	                // Any exception from reading the file, adding the session or saving is shown
	                // to the user, and Process returns false.
	                patient.Sessions.Add(session);
                patient.Save();
                return true;
            }
            catch(Exception exc)
            {
                MessageBox.Show("Ошибка при импорте: \r\n" + exc.Message, Properties.Resources.ProgramName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
