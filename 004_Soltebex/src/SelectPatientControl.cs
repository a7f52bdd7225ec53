using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Soltebex
{
    /// <summary>
    /// Выбор пациента из списка пациентов программы.
    /// </summary>
    public partial class SelectPatientControl : UserControl
    {
        private List<Patient> patients = new List<Patient>();

        public SelectPatientControl(Patient initialPatient)
        {
            InitializeComponent();

            patients.AddRange(PatientsList.Patients);
            if (initialPatient != null && !patients.Contains(initialPatient))
            {
                // The window's patient may be a second copy of a listed file: it takes that entry's
                // place, so an import goes into the object the window shows.
                int idx = patients.FindIndex(p => p.FileName != null && initialPatient.FileName != null &&
                    Path.GetFullPath(p.FileName) == Path.GetFullPath(initialPatient.FileName));
                if (idx >= 0)
                    patients[idx] = initialPatient;
                else
                    patients.Insert(0, initialPatient);
            }

            // Patient.ToString gives the full name, or the file name when the name is empty.
            foreach (Patient patient in patients)
                lstPatients.Items.Add(patient.ToString());
            lstPatients.SelectedIndex = patients.IndexOf(initialPatient);
        }

        /// <summary>
        /// Выбранный пациент или null.
        /// </summary>
        public Patient Patient
        {
            get
            {
                if (lstPatients.SelectedIndex < 0)
                    return null;
                return patients[lstPatients.SelectedIndex];
            }
        }
    }
}
