using System.Windows.Forms;

namespace Soltebex.Controls
{
    partial class CorrectionEditor
    {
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        this.btnSave = new System.Windows.Forms.Button();
        this.btnUndo = new System.Windows.Forms.Button();
        this.chkCompressionCorrection = new System.Windows.Forms.CheckBox();
        this.numDADCorrection = new System.Windows.Forms.NumericUpDown();
        this.lblDADCorrection = new System.Windows.Forms.Label();
        this.numSADCorrection = new System.Windows.Forms.NumericUpDown();
        this.lblSADCorrection = new System.Windows.Forms.Label();
        this.btnEditThresholds = new System.Windows.Forms.Button();
        this.btnSetThresholdsFromTemplate = new System.Windows.Forms.Button();
        this.groupSADDrop = new System.Windows.Forms.GroupBox();
        this.numMaxSAD = new System.Windows.Forms.NumericUpDown();
        this.label1 = new System.Windows.Forms.Label();
        this.numMinSAD = new System.Windows.Forms.NumericUpDown();
        this.label2 = new System.Windows.Forms.Label();
        this.groupDADDrop = new System.Windows.Forms.GroupBox();
        this.numMaxDAD = new System.Windows.Forms.NumericUpDown();
        this.numMinDAD = new System.Windows.Forms.NumericUpDown();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.btnSetHypotensionFromTemplate = new System.Windows.Forms.Button();
        this.btnEditHypotensionThresholds = new System.Windows.Forms.Button();
        this.afterControlMeasuresEditor = new Soltebex.Controls.ControlMeasureEditor();
        this.beforeControlMeasuresEditor = new Soltebex.Controls.ControlMeasureEditor();
        ((System.ComponentModel.ISupportInitialize)(this.numDADCorrection)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numSADCorrection)).BeginInit();
        this.groupSADDrop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxSAD)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMinSAD)).BeginInit();
        this.groupDADDrop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxDAD)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMinDAD)).BeginInit();
        this.SuspendLayout();
        // 
        // btnSave
        // 
        this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSave.Location = new System.Drawing.Point(459, 370);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(75, 23);
        this.btnSave.TabIndex = 50;
        this.btnSave.Text = "Сохранить";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // btnUndo
        // 
        this.btnUndo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnUndo.Location = new System.Drawing.Point(540, 370);
        this.btnUndo.Name = "btnUndo";
        this.btnUndo.Size = new System.Drawing.Size(75, 23);
        this.btnUndo.TabIndex = 49;
        this.btnUndo.Text = "Отмена";
        this.btnUndo.UseVisualStyleBackColor = true;
        this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
        // 
        // chkCompressionCorrection
        // 
        this.chkCompressionCorrection.AutoSize = true;
        this.chkCompressionCorrection.Location = new System.Drawing.Point(6, 176);
        this.chkCompressionCorrection.Name = "chkCompressionCorrection";
        this.chkCompressionCorrection.Size = new System.Drawing.Size(170, 17);
        this.chkCompressionCorrection.TabIndex = 57;
        this.chkCompressionCorrection.Text = "Поправка на декомпрессию";
        this.chkCompressionCorrection.UseVisualStyleBackColor = true;
        this.chkCompressionCorrection.CheckedChanged += new System.EventHandler(this.OnChanged);
        // 
        // numDADCorrection
        // 
        this.numDADCorrection.Location = new System.Drawing.Point(100, 150);
        this.numDADCorrection.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
        this.numDADCorrection.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
        this.numDADCorrection.Name = "numDADCorrection";
        this.numDADCorrection.Size = new System.Drawing.Size(56, 20);
        this.numDADCorrection.TabIndex = 56;
        this.numDADCorrection.ValueChanged += new System.EventHandler(this.OnChanged);
        // 
        // lblDADCorrection
        // 
        this.lblDADCorrection.AutoSize = true;
        this.lblDADCorrection.Location = new System.Drawing.Point(3, 152);
        this.lblDADCorrection.Name = "lblDADCorrection";
        this.lblDADCorrection.Size = new System.Drawing.Size(93, 13);
        this.lblDADCorrection.TabIndex = 55;
        this.lblDADCorrection.Text = "Коррекция ДАД:";
        // 
        // numSADCorrection
        // 
        this.numSADCorrection.Location = new System.Drawing.Point(100, 124);
        this.numSADCorrection.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
        this.numSADCorrection.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
        this.numSADCorrection.Name = "numSADCorrection";
        this.numSADCorrection.Size = new System.Drawing.Size(56, 20);
        this.numSADCorrection.TabIndex = 54;
        this.numSADCorrection.ValueChanged += new System.EventHandler(this.OnChanged);
        // 
        // lblSADCorrection
        // 
        this.lblSADCorrection.AutoSize = true;
        this.lblSADCorrection.Location = new System.Drawing.Point(3, 126);
        this.lblSADCorrection.Name = "lblSADCorrection";
        this.lblSADCorrection.Size = new System.Drawing.Size(91, 13);
        this.lblSADCorrection.TabIndex = 53;
        this.lblSADCorrection.Text = "Коррекция САД:";
        // 
        // btnEditThresholds
        // 
        this.btnEditThresholds.Location = new System.Drawing.Point(6, 308);
        this.btnEditThresholds.Name = "btnEditThresholds";
        this.btnEditThresholds.Size = new System.Drawing.Size(221, 23);
        this.btnEditThresholds.TabIndex = 60;
        this.btnEditThresholds.Text = "Редактировать пороговые значения...";
        this.btnEditThresholds.UseVisualStyleBackColor = true;
        this.btnEditThresholds.Click += new System.EventHandler(this.btnEditThresholds_Click);
        // 
        // btnSetThresholdsFromTemplate
        // 
        this.btnSetThresholdsFromTemplate.Location = new System.Drawing.Point(6, 279);
        this.btnSetThresholdsFromTemplate.Name = "btnSetThresholdsFromTemplate";
        this.btnSetThresholdsFromTemplate.Size = new System.Drawing.Size(221, 23);
        this.btnSetThresholdsFromTemplate.TabIndex = 61;
        this.btnSetThresholdsFromTemplate.Text = "Установить пороговые значения...";
        this.btnSetThresholdsFromTemplate.UseVisualStyleBackColor = true;
        this.btnSetThresholdsFromTemplate.Click += new System.EventHandler(this.btnSetThresholdsFromTemplate_Click);
        // 
        // groupSADDrop
        // 
        this.groupSADDrop.Controls.Add(this.numMaxSAD);
        this.groupSADDrop.Controls.Add(this.label1);
        this.groupSADDrop.Controls.Add(this.numMinSAD);
        this.groupSADDrop.Controls.Add(this.label2);
        this.groupSADDrop.Location = new System.Drawing.Point(6, 199);
        this.groupSADDrop.Name = "groupSADDrop";
        this.groupSADDrop.Size = new System.Drawing.Size(131, 74);
        this.groupSADDrop.TabIndex = 62;
        this.groupSADDrop.TabStop = false;
        this.groupSADDrop.Text = "Отбраковка по САД:";
        // 
        // numMaxSAD
        // 
        this.numMaxSAD.Location = new System.Drawing.Point(67, 45);
        this.numMaxSAD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numMaxSAD.Name = "numMaxSAD";
        this.numMaxSAD.Size = new System.Drawing.Size(56, 20);
        this.numMaxSAD.TabIndex = 60;
        this.numMaxSAD.ValueChanged += new System.EventHandler(this.OnChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(6, 47);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(40, 13);
        this.label1.TabIndex = 59;
        this.label1.Text = "Макс.:";
        // 
        // numMinSAD
        // 
        this.numMinSAD.Location = new System.Drawing.Point(67, 19);
        this.numMinSAD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numMinSAD.Name = "numMinSAD";
        this.numMinSAD.Size = new System.Drawing.Size(56, 20);
        this.numMinSAD.TabIndex = 58;
        this.numMinSAD.ValueChanged += new System.EventHandler(this.OnChanged);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(6, 21);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(34, 13);
        this.label2.TabIndex = 57;
        this.label2.Text = "Мин.:";
        // 
        // groupDADDrop
        // 
        this.groupDADDrop.Controls.Add(this.numMaxDAD);
        this.groupDADDrop.Controls.Add(this.numMinDAD);
        this.groupDADDrop.Controls.Add(this.label3);
        this.groupDADDrop.Controls.Add(this.label4);
        this.groupDADDrop.Location = new System.Drawing.Point(143, 199);
        this.groupDADDrop.Name = "groupDADDrop";
        this.groupDADDrop.Size = new System.Drawing.Size(131, 74);
        this.groupDADDrop.TabIndex = 0;
        this.groupDADDrop.TabStop = false;
        this.groupDADDrop.Text = "Отбраковка по ДАД:";
        // 
        // numMaxDAD
        // 
        this.numMaxDAD.Location = new System.Drawing.Point(67, 45);
        this.numMaxDAD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numMaxDAD.Name = "numMaxDAD";
        this.numMaxDAD.Size = new System.Drawing.Size(56, 20);
        this.numMaxDAD.TabIndex = 64;
        this.numMaxDAD.ValueChanged += new System.EventHandler(this.OnChanged);
        // 
        // numMinDAD
        // 
        this.numMinDAD.Location = new System.Drawing.Point(67, 19);
        this.numMinDAD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numMinDAD.Name = "numMinDAD";
        this.numMinDAD.Size = new System.Drawing.Size(56, 20);
        this.numMinDAD.TabIndex = 62;
        this.numMinDAD.ValueChanged += new System.EventHandler(this.OnChanged);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(6, 47);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(40, 13);
        this.label3.TabIndex = 63;
        this.label3.Text = "Макс.:";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(6, 21);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(34, 13);
        this.label4.TabIndex = 61;
        this.label4.Text = "Мин.:";
        // 
        // btnSetHypotensionFromTemplate
        // 
        this.btnSetHypotensionFromTemplate.Location = new System.Drawing.Point(249, 279);
        this.btnSetHypotensionFromTemplate.Name = "btnSetHypotensionFromTemplate";
        this.btnSetHypotensionFromTemplate.Size = new System.Drawing.Size(267, 23);
        this.btnSetHypotensionFromTemplate.TabIndex = 64;
        this.btnSetHypotensionFromTemplate.Text = "Установить пороговые значения гипотонии...";
        this.btnSetHypotensionFromTemplate.UseVisualStyleBackColor = true;
        this.btnSetHypotensionFromTemplate.Click += new System.EventHandler(this.btnSetHypotensionFromTemplate_Click);
        // 
        // btnEditHypotensionThresholds
        // 
        this.btnEditHypotensionThresholds.Location = new System.Drawing.Point(249, 308);
        this.btnEditHypotensionThresholds.Name = "btnEditHypotensionThresholds";
        this.btnEditHypotensionThresholds.Size = new System.Drawing.Size(267, 23);
        this.btnEditHypotensionThresholds.TabIndex = 63;
        this.btnEditHypotensionThresholds.Text = "Редактировать пороговые значения гипотонии...";
        this.btnEditHypotensionThresholds.UseVisualStyleBackColor = true;
        this.btnEditHypotensionThresholds.Click += new System.EventHandler(this.btnEditHypotensionThresholds_Click);
        // 
        // afterControlMeasuresEditor
        // 
        this.afterControlMeasuresEditor.Location = new System.Drawing.Point(310, 5);
        this.afterControlMeasuresEditor.Measures = null;
        this.afterControlMeasuresEditor.Name = "afterControlMeasuresEditor";
        this.afterControlMeasuresEditor.Size = new System.Drawing.Size(301, 113);
        this.afterControlMeasuresEditor.TabIndex = 52;
        this.afterControlMeasuresEditor.Title = "После мониторирования";
        this.afterControlMeasuresEditor.Changed += new System.EventHandler(this.OnChanged);
        // 
        // beforeControlMeasuresEditor
        // 
        this.beforeControlMeasuresEditor.Location = new System.Drawing.Point(3, 5);
        this.beforeControlMeasuresEditor.Measures = null;
        this.beforeControlMeasuresEditor.Name = "beforeControlMeasuresEditor";
        this.beforeControlMeasuresEditor.Size = new System.Drawing.Size(301, 113);
        this.beforeControlMeasuresEditor.TabIndex = 51;
        this.beforeControlMeasuresEditor.Title = "До мониторирования";
        this.beforeControlMeasuresEditor.Changed += new System.EventHandler(this.OnChanged);
        // 
        // CorrectionEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScroll = true;
        this.Controls.Add(this.btnSetHypotensionFromTemplate);
        this.Controls.Add(this.btnEditHypotensionThresholds);
        this.Controls.Add(this.groupDADDrop);
        this.Controls.Add(this.groupSADDrop);
        this.Controls.Add(this.btnSetThresholdsFromTemplate);
        this.Controls.Add(this.btnEditThresholds);
        this.Controls.Add(this.chkCompressionCorrection);
        this.Controls.Add(this.numDADCorrection);
        this.Controls.Add(this.lblDADCorrection);
        this.Controls.Add(this.numSADCorrection);
        this.Controls.Add(this.lblSADCorrection);
        this.Controls.Add(this.afterControlMeasuresEditor);
        this.Controls.Add(this.beforeControlMeasuresEditor);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.btnUndo);
        this.Name = "CorrectionEditor";
        this.Size = new System.Drawing.Size(618, 396);
        ((System.ComponentModel.ISupportInitialize)(this.numDADCorrection)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numSADCorrection)).EndInit();
        this.groupSADDrop.ResumeLayout(false);
        this.groupSADDrop.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxSAD)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMinSAD)).EndInit();
        this.groupDADDrop.ResumeLayout(false);
        this.groupDADDrop.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxDAD)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMinDAD)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

        }

        #endregion

        private Button btnSave;
        private Button btnUndo;
        private ControlMeasureEditor beforeControlMeasuresEditor;
        private ControlMeasureEditor afterControlMeasuresEditor;
        private CheckBox chkCompressionCorrection;
        private NumericUpDown numDADCorrection;
        private Label lblDADCorrection;
        private NumericUpDown numSADCorrection;
        private Label lblSADCorrection;
        private Button btnEditThresholds;
        private Button btnSetThresholdsFromTemplate;
        private GroupBox groupSADDrop;
        private GroupBox groupDADDrop;
        private NumericUpDown numMaxSAD;
        private Label label1;
        private NumericUpDown numMinSAD;
        private Label label2;
        private NumericUpDown numMaxDAD;
        private NumericUpDown numMinDAD;
        private Label label3;
        private Label label4;
        private Button btnSetHypotensionFromTemplate;
        private Button btnEditHypotensionThresholds;
    }
}
