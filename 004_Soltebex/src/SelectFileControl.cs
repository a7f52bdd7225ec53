using System;
using System.Windows.Forms;

namespace Soltebex
{
    /// <summary>
    /// Выбор файла: поле имени и кнопка обзора.
    /// </summary>
    public partial class SelectFileControl : UserControl
    {
        private string filter = string.Empty;

        public SelectFileControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Добавляет расширение (без точки) в фильтр диалога выбора файла.
        /// </summary>
        public void AddExtension(string ext, string description)
        {
            filter += description + " (*." + ext + ")|*." + ext + "|";
        }

        /// <summary>
        /// Имя выбранного файла.
        /// </summary>
        public string FileName
        {
            get { return txtFileName.Text; }
            set { txtFileName.Text = value; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter + "Все файлы (*.*)|*.*";
                dialog.FileName = txtFileName.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtFileName.Text = dialog.FileName;
            }
        }
    }
}
