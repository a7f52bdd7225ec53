using System;
using System.Windows.Forms;

namespace Soltebex
{
    /// <summary>
    /// Основа мастера: описание шага сверху, содержимое шага и кнопки Назад/Далее/Готово/Отмена снизу.
    /// Шаги задаёт наследник.
    /// </summary>
    public abstract partial class Wizard : Form
    {
        private int step = 0;

        protected Wizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Номер текущего шага.
        /// </summary>
        internal int Step
        {
            get { return step; }
        }

        /// <summary>
        /// Показывает элементы управления шага.
        /// </summary>
        protected abstract void NextStep(int stepNumber);

        /// <summary>
        /// Проверяет данные шага перед переходом дальше; false оставляет мастер на шаге.
        /// </summary>
        protected abstract bool PrepareNextStep(int stepNumber);

        /// <summary>
        /// Выполняет работу мастера; true закрывает мастер с результатом OK.
        /// </summary>
        protected abstract bool Process();

        /// <summary>
        /// Разрешает завершение мастера (кнопка "Готово") вместо перехода дальше.
        /// </summary>
        protected void Ready(bool ready)
        {
            btnFinish.Enabled = ready;
            btnNext.Enabled = !ready;
            AcceptButton = ready ? btnFinish : btnNext;
        }

        /// <summary>
        /// Разрешает возврат на предыдущий шаг.
        /// </summary>
        protected void CanBack(bool canBack)
        {
            btnBack.Enabled = canBack && step > 0;
        }

        /// <summary>
        /// Показывает содержимое шага.
        /// </summary>
        protected void SetContent(Control content)
        {
            pnlContent.Controls.Clear();
            pnlContent.Controls.Add(content);
        }

        /// <summary>
        /// Показывает описание шага.
        /// </summary>
        protected void SetStepDescription(string description)
        {
            lblDescription.Text = description;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first step is built on opening: the derived constructor has finished by then.
            step = 0;
            NextStep(step);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (step == 0)
                return;
            step--;
            NextStep(step);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!PrepareNextStep(step))
                return;
            step++;
            NextStep(step);
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            if (!PrepareNextStep(step) || !Process())
                return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
