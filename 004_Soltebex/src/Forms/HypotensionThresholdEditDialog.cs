using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Soltebex.Controls;

namespace Soltebex.Forms
{
    /// <summary>
    /// Редактирование порогов гипотонии (и названия шаблона).
    /// </summary>
    public partial class HypotensionThresholdEditDialog : Form
    {
        private bool editName;
        private HypotensionThresholdList value;

        // Копии порогов, которые правят редакторы; в список они переносятся только по OK.
        private List<Threshold> edited = new List<Threshold>();

        public HypotensionThresholdEditDialog(HypotensionThresholdList list, bool editName)
        {
            InitializeComponent();

            this.Text = "Редактирование порогов гипотонии " + list.Name;
            this.value = list;
            this.editName = editName;
            this.txtName.Enabled = editName;
            this.txtName.Text = list.Name;

            foreach (Threshold thr in list.Thresholds) {
                Threshold copy = thr.Clone();
                this.edited.Add(copy);

                Label lblCategory = new Label();
                lblCategory.ForeColor = Color.DarkBlue;
                lblCategory.Font = new Font("Arial", 12, FontStyle.Bold);
                lblCategory.Text = EnumNames.GetParameterName(thr.Parameter)
                    + "(" + EnumNames.GetDayTimeString(thr.Time) + ")";
                AddToPanel(lblCategory);
                AddToPanel(new ThresholdEditor(copy));
            }
        }

        // Добавляет элемент под уже добавленными (см. ThresholdsEditDialog).
        private void AddToPanel(Control control)
        {
            control.Dock = DockStyle.Top;
            control.Parent = this.panelEditors;
            this.panelEditors.Controls.SetChildIndex(control, 0);
        }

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
                if (Env.Settings.GetHypotensionThresholdList(this.txtName.Text) != null) {
                    MessageBox.Show(
                        "Шаблон с таким названием уже существует",
                        Properties.Resources.ProgramName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }
            }
            // ThresholdEditor меняет только границы.
            for (int i = 0; i < this.edited.Count; i++) {
                this.value.Thresholds[i].Min = this.edited[i].Min;
                this.value.Thresholds[i].Max = this.edited[i].Max;
            }
            this.value.Name = this.txtName.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
