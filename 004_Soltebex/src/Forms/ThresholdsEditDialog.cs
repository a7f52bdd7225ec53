/*
 * Shows one ThresholdList as a scrollable stack of threshold editors and, when allowed, lets the
 * user rename it. The constructor goes through every ParameterType, and for each type that has
 * thresholds, AddCategory uses GetThresholds to split them into Day, Night and Round groups. Each
 * group that is not empty gets a heading and then one editor per threshold from AddThreshold. On
 * OK, btnOK_Click checks the name if renaming is on and writes the text box into the Name of the
 * caller's own object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Soltebex.Controls;

namespace Soltebex.Forms
{
    public partial class ThresholdsEditDialog : Form
    {
        /// <summary>
        /// Set once in the constructor; when false the name box is disabled and btnOK_Click skips
        /// both name checks.
        /// </summary>
        private bool editName;

        private ThresholdList value;
        private ThresholdList Value
        {
            get {return this.value; }
        }
    
        public ThresholdsEditDialog (ThresholdList thrList, bool editName)
        {
            InitializeComponent();

            this.Text = "Редактирование шаблона " + thrList.Name;
            // Keeps the caller's reference, not a copy, so the Name set in btnOK_Click lands on
            // the caller's list.
            this.value = thrList;
            this.editName = editName;
            this.txtName.Enabled = editName;
            this.txtName.Text = thrList.Name;

            ParameterType[] types = (ParameterType[])Enum.GetValues(typeof(ParameterType));

            List<Threshold> list;
            foreach (ParameterType type in types) {
                list = thrList.GetThresholds(type);
                // A type with no thresholds gets no heading at all; empty time-of-day groups
                // within a type are dropped later in AddCategory.
                if (list.Count == 0)
                    continue;
                AddCategory(type, DayTime.Day, list);
                AddCategory(type, DayTime.Night, list);
                AddCategory(type, DayTime.Round, list);
            }
        }

        // Добавляет категорию порогов
        private void AddCategory(ParameterType parameter, DayTime time, List<Threshold> list)
        {
            List<Threshold> threholds = GetThresholds(list, time);
            if (threholds.Count == 0)
                return;

            Label lblCategory = new Label();
            lblCategory.ForeColor = Color.DarkBlue;
            lblCategory.Font = new Font("Arial", 12, FontStyle.Bold);
            lblCategory.Text = EnumNames.GetParameterName(parameter) 
                + "(" + EnumNames.GetDayTimeString(time) + ")";
            lblCategory.Dock = DockStyle.Top;
            lblCategory.Parent = this.panelEditors;

            // Setting Parent appends the label at the end of Controls. Moving it to index 0 makes
            // it dock after the controls already there, so with DockStyle.Top it sits below them
            // and the panel reads top to bottom in the order controls were added.
            this.panelEditors.Controls.SetChildIndex(lblCategory, 0);

            foreach (Threshold thr in threholds) {
                AddThreshold(thr);
            }
        }

        // Добавляет редактор порогового значения
        private void AddThreshold(Threshold thr)
        {
            if (thr == null)
                return;

            ThresholdEditor editor = new ThresholdEditor(thr);
            editor.Dock = DockStyle.Top;
            editor.Parent = this.panelEditors;

            // Same move to index 0 as the heading, so each editor appears below its heading and
            // the editors keep list order.
            this.panelEditors.Controls.SetChildIndex(editor, 0);


        }

        // Возвращает из списка пороги для заданного времени суток
        private List<Threshold> GetThresholds(List<Threshold> list, DayTime time)
        {
            List<Threshold> result = new List<Threshold>();
            foreach (Threshold thr in list) {
                if (thr.Time != time)
                    continue;
                result.Add(thr);
            }
            return result;
        }

        // ok
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.editName) {
                if (this.txtName.Text.Trim() == string.Empty) {
                    MessageBox.Show(
                        "Название не введено", 
                        Properties.Resources.ProgramName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }
                // Any existing list with this name blocks OK, and the dialog stays open.
                if (Env.Settings.GetThresholdList(this.txtName.Text) != null) {
                    MessageBox.Show(
                        "Шаблон с таким названием уже существует", 
                        Properties.Resources.ProgramName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }
            }
            this.value.Name = this.txtName.Text;
            // btnOK has no DialogResult in the designer, so the dialog only closes here, once
            // validation passes; the early returns above keep it open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

    }
}
