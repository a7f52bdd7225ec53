using System;
using System.Drawing;
using System.Windows.Forms;

namespace Soltebex.Controls
{
    /// <summary>
    /// Редактор контрольных измерений: три попытки, САД/ДАД вручную и монитором.
    /// </summary>
    public partial class ControlMeasureEditor : UserControl
    {
        // Столбцы: САД и ДАД вручную, САД и ДАД монитором.
        private static readonly string[] columnNames = { "ManualSAD", "ManualDAD", "HardwareSAD", "HardwareDAD" };
        private static readonly int[] columnX = { 28, 80, 132, 184 };

        private NumericUpDown[,] fields = new NumericUpDown[3, 4];
        private ControlMeasures measures;
        private bool loading = false;

        public event EventHandler Changed;

        public ControlMeasureEditor()
        {
            InitializeComponent();

            for (int i = 0; i < 3; i++)
            {
                int y = 30 + i * 21;
                AddLabel((i + 1) + ".", 6, y + 2);
                AddLabel("/", 73, y + 2);
                AddLabel("/", 177, y + 2);
                for (int j = 0; j < 4; j++)
                {
                    NumericUpDown num = new NumericUpDown();
                    num.Name = "num" + columnNames[j] + (i + 1);
                    num.Location = new Point(columnX[j], y);
                    num.Size = new Size(44, 20);
                    num.Maximum = 300;
                    num.TabIndex = 1 + i * 4 + j;
                    num.ValueChanged += field_ValueChanged;
                    groupBox.Controls.Add(num);
                    fields[i, j] = num;
                }
            }
            Measures = null;
        }

        private void AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = text;
            label.Location = new Point(x, y);
            groupBox.Controls.Add(label);
        }

        /// <summary>
        /// Заголовок группы.
        /// </summary>
        public string Title
        {
            set { groupBox.Text = value; }
        }

        /// <summary>
        /// Редактируемые измерения (null - пустые поля). Чтение возвращает копию, чтобы
        /// дальнейшая правка не меняла уже сохранённые значения.
        /// </summary>
        public ControlMeasures Measures
        {
            get
            {
                return measures == null ? null : measures.Clone();
            }
            set
            {
                measures = value;
                loading = true;
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        NumericUpDown num = fields[i, j];
                        num.Enabled = measures != null;
                        if (measures == null)
                        {
                            num.Value = 0;
                            num.Text = string.Empty;
                        }
                        else
                        {
                            SadDadPair pair = GetPair(i, j);
                            int v = j % 2 == 0 ? pair.Sad : pair.Dad;
                            num.Value = Math.Max(num.Minimum, Math.Min(num.Maximum, v));
                            // Текст задаётся явно: после пустого поля одинаковое значение его не обновит.
                            num.Text = num.Value.ToString();
                        }
                    }
                }
                loading = false;
                ShowAverages();
            }
        }

        private SadDadPair GetPair(int attempt, int column)
        {
            ControlMeasure m = measures.Measurements[attempt];
            return column < 2 ? m.Manual : m.Hardware;
        }

        private void field_ValueChanged(object sender, EventArgs e)
        {
            if (loading || measures == null)
                return;

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (fields[i, j] != sender)
                        continue;
                    SadDadPair pair = GetPair(i, j);
                    if (j % 2 == 0)
                        pair.Sad = (int)fields[i, j].Value;
                    else
                        pair.Dad = (int)fields[i, j].Value;
                }
            }
            ShowAverages();
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        // Показывает средние значения и разницу между ними.
        private void ShowAverages()
        {
            if (measures == null)
            {
                lblAverageManual.Text = lblAverageHardware.Text = lblDifferenceValue.Text = string.Empty;
                return;
            }
            lblAverageManual.Text = Format(measures.CalculateAverageManual());
            lblAverageHardware.Text = Format(measures.CalculateAverageHardware());
            lblDifferenceValue.Text = Format(measures.CalculateDifference());
        }

        private static string Format(SadDadPair pair)
        {
            return pair.Sad + " / " + pair.Dad;
        }
    }
}
