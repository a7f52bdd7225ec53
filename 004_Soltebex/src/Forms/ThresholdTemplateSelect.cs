using System;
using System.Windows.Forms;

namespace Soltebex.Forms
{
    /// <summary>
    /// Выбор таблицы пороговых значений: стандартной или одного из шаблонов настроек.
    /// </summary>
    public partial class ThresholdTemplateSelect : Form
    {
        private ThresholdList value;

        public ThresholdTemplateSelect()
        {
            InitializeComponent();

            // Первая строка - стандартные пороги, за ней шаблоны в порядке настроек.
            this.lstTemplates.Items.Add("Стандартные пороговые значения");
            foreach (ThresholdList list in Env.Settings.ThresholdTemplates)
                this.lstTemplates.Items.Add(list.Name);
            this.lstTemplates.SelectedIndex = 0;
        }

        /// <summary>
        /// Выбранная таблица порогов (после OK).
        /// </summary>
        public ThresholdList Value
        {
            get { return this.value; }
        }

        // Новый шаблон: стандартные пороги под новым названием, добавляются в настройки.
        private void btnNew_Click(object sender, EventArgs e)
        {
            ThresholdList list = new ThresholdList();
            ThresholdsEditDialog form = new ThresholdsEditDialog(list, true);
            if (form.ShowDialog() != DialogResult.OK)
                return;

            Env.Settings.ThresholdTemplates.Add(list);
            this.lstTemplates.Items.Add(list.Name);
            this.lstTemplates.SelectedIndex = this.lstTemplates.Items.Count - 1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int index = this.lstTemplates.SelectedIndex;
            if (index < 0)
                return;

            this.value = index == 0 ? new ThresholdList() : Env.Settings.ThresholdTemplates[index - 1];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
