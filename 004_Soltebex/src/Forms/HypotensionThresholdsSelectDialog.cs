using System;
using System.Windows.Forms;

namespace Soltebex.Forms
{
    /// <summary>
    /// Выбор порогов гипотонии: стандартных или одного из шаблонов настроек.
    /// </summary>
    public partial class HypotensionThresholdsSelectDialog : Form
    {
        private HypotensionThresholdList value;

        public HypotensionThresholdsSelectDialog()
        {
            InitializeComponent();

            // Первая строка - стандартные пороги, за ней шаблоны в порядке настроек.
            this.lstTemplates.Items.Add("Стандартные пороги гипотонии");
            foreach (HypotensionThresholdList list in Env.Settings.HypotensionThresholdTemplates)
                this.lstTemplates.Items.Add(list.Name);
            this.lstTemplates.SelectedIndex = 0;
        }

        /// <summary>
        /// Выбранная таблица порогов гипотонии (после OK).
        /// </summary>
        public HypotensionThresholdList Value
        {
            get { return this.value; }
        }

        // Новый шаблон: стандартные пороги гипотонии под новым названием, добавляются в настройки.
        private void btnNew_Click(object sender, EventArgs e)
        {
            HypotensionThresholdList list = new HypotensionThresholdList();
            HypotensionThresholdEditDialog form = new HypotensionThresholdEditDialog(list, true);
            if (form.ShowDialog() != DialogResult.OK)
                return;

            Env.Settings.HypotensionThresholdTemplates.Add(list);
            this.lstTemplates.Items.Add(list.Name);
            this.lstTemplates.SelectedIndex = this.lstTemplates.Items.Count - 1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int index = this.lstTemplates.SelectedIndex;
            if (index < 0)
                return;

            this.value = index == 0 ? new HypotensionThresholdList() : Env.Settings.HypotensionThresholdTemplates[index - 1];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
