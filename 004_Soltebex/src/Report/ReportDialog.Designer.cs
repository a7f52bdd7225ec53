namespace Soltebex.Report
{
    partial class ReportDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCompanyContacts = new System.Windows.Forms.TextBox();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lblCompanyContacts = new System.Windows.Forms.Label();
            this.chkPrintOnlyFirstDay = new System.Windows.Forms.CheckBox();
            this.chkPrintCosinorAnalysis = new System.Windows.Forms.CheckBox();
            this.chkPrintBPMGraph = new System.Windows.Forms.CheckBox();
            this.chkPrintMeasuresList = new System.Windows.Forms.CheckBox();
            this.chkPrintConclusion = new System.Windows.Forms.CheckBox();
            this.chkPrintControlMeasures = new System.Windows.Forms.CheckBox();
            this.chkPrintDayStats = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkPrintNightDynamic = new System.Windows.Forms.CheckBox();
            this.chkPrintMorningDynamic = new System.Windows.Forms.CheckBox();
            this.chkPrintHigherPressureIndexes = new System.Windows.Forms.CheckBox();
            this.chkPrintLowerPressureIndexes = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(314, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(233, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCompanyContacts);
            this.groupBox1.Controls.Add(this.txtCompanyName);
            this.groupBox1.Controls.Add(this.lblCompanyName);
            this.groupBox1.Controls.Add(this.lblCompanyContacts);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(314, 75);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Организация:";
            // 
            // txtCompanyContacts
            // 
            this.txtCompanyContacts.Location = new System.Drawing.Point(72, 45);
            this.txtCompanyContacts.Name = "txtCompanyContacts";
            this.txtCompanyContacts.Size = new System.Drawing.Size(237, 20);
            this.txtCompanyContacts.TabIndex = 6;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(72, 19);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(237, 20);
            this.txtCompanyName.TabIndex = 5;
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(6, 22);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(60, 13);
            this.lblCompanyName.TabIndex = 4;
            this.lblCompanyName.Text = "Название:";
            // 
            // lblCompanyContacts
            // 
            this.lblCompanyContacts.AutoSize = true;
            this.lblCompanyContacts.Location = new System.Drawing.Point(6, 48);
            this.lblCompanyContacts.Name = "lblCompanyContacts";
            this.lblCompanyContacts.Size = new System.Drawing.Size(59, 13);
            this.lblCompanyContacts.TabIndex = 3;
            this.lblCompanyContacts.Text = "Контакты:";
            // 
            // chkPrintOnlyFirstDay
            // 
            this.chkPrintOnlyFirstDay.AutoSize = true;
            this.chkPrintOnlyFirstDay.Location = new System.Drawing.Point(12, 19);
            this.chkPrintOnlyFirstDay.Name = "chkPrintOnlyFirstDay";
            this.chkPrintOnlyFirstDay.Size = new System.Drawing.Size(131, 17);
            this.chkPrintOnlyFirstDay.TabIndex = 7;
            this.chkPrintOnlyFirstDay.Text = "Только первый день";
            this.chkPrintOnlyFirstDay.UseVisualStyleBackColor = true;
            // 
            // chkPrintCosinorAnalysis
            // 
            this.chkPrintCosinorAnalysis.AutoSize = true;
            this.chkPrintCosinorAnalysis.Location = new System.Drawing.Point(12, 42);
            this.chkPrintCosinorAnalysis.Name = "chkPrintCosinorAnalysis";
            this.chkPrintCosinorAnalysis.Size = new System.Drawing.Size(128, 17);
            this.chkPrintCosinorAnalysis.TabIndex = 8;
            this.chkPrintCosinorAnalysis.Text = "Косинорный анализ";
            this.chkPrintCosinorAnalysis.UseVisualStyleBackColor = true;
            // 
            // chkPrintBPMGraph
            // 
            this.chkPrintBPMGraph.AutoSize = true;
            this.chkPrintBPMGraph.Location = new System.Drawing.Point(159, 42);
            this.chkPrintBPMGraph.Name = "chkPrintBPMGraph";
            this.chkPrintBPMGraph.Size = new System.Drawing.Size(123, 17);
            this.chkPrintBPMGraph.TabIndex = 9;
            this.chkPrintBPMGraph.Text = "График измерений";
            this.chkPrintBPMGraph.UseVisualStyleBackColor = true;
            // 
            // chkPrintMeasuresList
            // 
            this.chkPrintMeasuresList.AutoSize = true;
            this.chkPrintMeasuresList.Location = new System.Drawing.Point(159, 19);
            this.chkPrintMeasuresList.Name = "chkPrintMeasuresList";
            this.chkPrintMeasuresList.Size = new System.Drawing.Size(128, 17);
            this.chkPrintMeasuresList.TabIndex = 10;
            this.chkPrintMeasuresList.Text = "Таблица измерений";
            this.chkPrintMeasuresList.UseVisualStyleBackColor = true;
            // 
            // chkPrintConclusion
            // 
            this.chkPrintConclusion.AutoSize = true;
            this.chkPrintConclusion.Location = new System.Drawing.Point(12, 65);
            this.chkPrintConclusion.Name = "chkPrintConclusion";
            this.chkPrintConclusion.Size = new System.Drawing.Size(88, 17);
            this.chkPrintConclusion.TabIndex = 11;
            this.chkPrintConclusion.Text = "Заключение";
            this.chkPrintConclusion.UseVisualStyleBackColor = true;
            // 
            // chkPrintControlMeasures
            // 
            this.chkPrintControlMeasures.AutoSize = true;
            this.chkPrintControlMeasures.Location = new System.Drawing.Point(159, 65);
            this.chkPrintControlMeasures.Name = "chkPrintControlMeasures";
            this.chkPrintControlMeasures.Size = new System.Drawing.Size(153, 17);
            this.chkPrintControlMeasures.TabIndex = 12;
            this.chkPrintControlMeasures.Text = "Контрольные измерения";
            this.chkPrintControlMeasures.UseVisualStyleBackColor = true;
            // 
            // chkPrintDayStats
            // 
            this.chkPrintDayStats.AutoSize = true;
            this.chkPrintDayStats.Location = new System.Drawing.Point(12, 111);
            this.chkPrintDayStats.Name = "chkPrintDayStats";
            this.chkPrintDayStats.Size = new System.Drawing.Size(84, 17);
            this.chkPrintDayStats.TabIndex = 13;
            this.chkPrintDayStats.Text = "Статистика";
            this.chkPrintDayStats.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkPrintLowerPressureIndexes);
            this.groupBox2.Controls.Add(this.chkPrintNightDynamic);
            this.groupBox2.Controls.Add(this.chkPrintMorningDynamic);
            this.groupBox2.Controls.Add(this.chkPrintHigherPressureIndexes);
            this.groupBox2.Controls.Add(this.chkPrintOnlyFirstDay);
            this.groupBox2.Controls.Add(this.chkPrintDayStats);
            this.groupBox2.Controls.Add(this.chkPrintCosinorAnalysis);
            this.groupBox2.Controls.Add(this.chkPrintControlMeasures);
            this.groupBox2.Controls.Add(this.chkPrintBPMGraph);
            this.groupBox2.Controls.Add(this.chkPrintConclusion);
            this.groupBox2.Controls.Add(this.chkPrintMeasuresList);
            this.groupBox2.Location = new System.Drawing.Point(12, 93);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(377, 157);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Печатать:";
            // 
            // chkPrintNightDynamic
            // 
            this.chkPrintNightDynamic.AutoSize = true;
            this.chkPrintNightDynamic.Location = new System.Drawing.Point(12, 134);
            this.chkPrintNightDynamic.Name = "chkPrintNightDynamic";
            this.chkPrintNightDynamic.Size = new System.Drawing.Size(116, 17);
            this.chkPrintNightDynamic.TabIndex = 16;
            this.chkPrintNightDynamic.Text = "Ночная динамика";
            this.chkPrintNightDynamic.UseVisualStyleBackColor = true;
            // 
            // chkPrintMorningDynamic
            // 
            this.chkPrintMorningDynamic.AutoSize = true;
            this.chkPrintMorningDynamic.Location = new System.Drawing.Point(12, 88);
            this.chkPrintMorningDynamic.Name = "chkPrintMorningDynamic";
            this.chkPrintMorningDynamic.Size = new System.Drawing.Size(128, 17);
            this.chkPrintMorningDynamic.TabIndex = 15;
            this.chkPrintMorningDynamic.Text = "Утренняя динамика";
            this.chkPrintMorningDynamic.UseVisualStyleBackColor = true;
            // 
            // chkPrintHigherPressureIndexes
            // 
            this.chkPrintHigherPressureIndexes.AutoSize = true;
            this.chkPrintHigherPressureIndexes.Location = new System.Drawing.Point(159, 88);
            this.chkPrintHigherPressureIndexes.Name = "chkPrintHigherPressureIndexes";
            this.chkPrintHigherPressureIndexes.Size = new System.Drawing.Size(211, 17);
            this.chkPrintHigherPressureIndexes.TabIndex = 14;
            this.chkPrintHigherPressureIndexes.Text = "Индексы нагрузки повышенным АД";
            this.chkPrintHigherPressureIndexes.UseVisualStyleBackColor = true;
            // 
            // chkPrintLowerPressureIndexes
            // 
            this.chkPrintLowerPressureIndexes.AutoSize = true;
            this.chkPrintLowerPressureIndexes.Location = new System.Drawing.Point(159, 111);
            this.chkPrintLowerPressureIndexes.Name = "chkPrintLowerPressureIndexes";
            this.chkPrintLowerPressureIndexes.Size = new System.Drawing.Size(209, 17);
            this.chkPrintLowerPressureIndexes.TabIndex = 17;
            this.chkPrintLowerPressureIndexes.Text = "Индексы нагрузки пониженным АД";
            this.chkPrintLowerPressureIndexes.UseVisualStyleBackColor = true;
            // 
            // ReportDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(401, 291);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Печать отчета";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblCompanyContacts;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.TextBox txtCompanyContacts;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.CheckBox chkPrintOnlyFirstDay;
        private System.Windows.Forms.CheckBox chkPrintCosinorAnalysis;
        private System.Windows.Forms.CheckBox chkPrintBPMGraph;
        private System.Windows.Forms.CheckBox chkPrintMeasuresList;
        private System.Windows.Forms.CheckBox chkPrintConclusion;
        private System.Windows.Forms.CheckBox chkPrintControlMeasures;
        private System.Windows.Forms.CheckBox chkPrintDayStats;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkPrintHigherPressureIndexes;
        private System.Windows.Forms.CheckBox chkPrintMorningDynamic;
        private System.Windows.Forms.CheckBox chkPrintNightDynamic;
        private System.Windows.Forms.CheckBox chkPrintLowerPressureIndexes;
    }
}
