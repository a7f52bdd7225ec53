/*
 * Lists the measurements of a monitoring session whose error is not None, one grid row each with
 * number, time and numeric error code. Assigning Session fills the grid and subscribes to the
 * session's Changed event, which rebuilds the grid on every change. The buttons and grid handlers
 * read the selected row's N cell and find the measurement through FindMeasurement. Restore clears
 * the error and is enabled only for UserDeleted rows; View and double-click open a dialog for the
 * measurement.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalneVia;

namespace Soltebex.Controls {
  public class DisabledMeasurementListViewer : UserControl {
    private IContainer components;

    private Button btnView;

    private Panel panelButtons;

    private Button btnRestore;
    private PADataTable dgMeasurements;
    private MonitoringSession session;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    
    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.btnView = new System.Windows.Forms.Button();
      this.panelButtons = new System.Windows.Forms.Panel();
      this.btnRestore = new System.Windows.Forms.Button();
      this.dgMeasurements = new JalneVia.PADataTable();
      this.panelButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnView
      // 
      this.btnView.Location = new System.Drawing.Point(0, 1);
      this.btnView.Name = "btnView";
      this.btnView.Size = new System.Drawing.Size(75, 23);
      this.btnView.TabIndex = 3;
      this.btnView.Text = "Просмотр...";
      this.btnView.UseVisualStyleBackColor = true;
      this.btnView.Click += new System.EventHandler(this.btnView_Click);
      // 
      // panelButtons
      // 
      this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.panelButtons.Controls.Add(this.btnRestore);
      this.panelButtons.Controls.Add(this.btnView);
      this.panelButtons.Location = new System.Drawing.Point(0, 0);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Size = new System.Drawing.Size(220, 24);
      this.panelButtons.TabIndex = 3;
      // 
      // btnRestore
      // 
      this.btnRestore.Location = new System.Drawing.Point(81, 1);
      this.btnRestore.Name = "btnRestore";
      this.btnRestore.Size = new System.Drawing.Size(90, 23);
      this.btnRestore.TabIndex = 2;
      this.btnRestore.Text = "Восстановить";
      this.btnRestore.UseVisualStyleBackColor = true;
      this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
      // 
      // dgMeasurements
      // 
      this.dgMeasurements.AlternateRowsColor = true;
      this.dgMeasurements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.dgMeasurements.BackColor = System.Drawing.Color.White;
      this.dgMeasurements.DisplayTitle = true;
      this.dgMeasurements.Location = new System.Drawing.Point(0, 30);
      this.dgMeasurements.Margin = new System.Windows.Forms.Padding(6);
      this.dgMeasurements.Name = "dgMeasurements";
      this.dgMeasurements.SelectedCell = null;
      this.dgMeasurements.SelectedRow = null;
      this.dgMeasurements.Size = new System.Drawing.Size(220, 245);
      this.dgMeasurements.TabIndex = 4;
      this.dgMeasurements.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgMeasurements_MouseDoubleClick);
      this.dgMeasurements.SelectedCellChanged += new JalneVia.PADataTable.SelectedCellChangedEventHandler(this.dgMeasurements_SelectedCellChanged);
      // 
      // DisabledMeasurementListViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dgMeasurements);
      this.Controls.Add(this.panelButtons);
      this.Name = "DisabledMeasurementListViewer";
      this.Size = new System.Drawing.Size(220, 275);
      this.panelButtons.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    public DisabledMeasurementListViewer() {
      InitializeComponent();
      // The third argument is the cell key that session_Changed and the handlers use, as in
      // row["N"].
      dgMeasurements.AddColumn("№", 30, "N");
      dgMeasurements.AddColumn("Время", 50, "Time");
      dgMeasurements.AddColumn("Код ошибки", 175, "Error");
    }

    private void session_Changed(MonitoringSession sender) {
      dgMeasurements.ClearRows();
      PADataTableRow row;
      // The grid is rebuilt from scratch, so measurements whose error became None drop out here.
      foreach (Measurement measurement in session.Measurements) {
        if (measurement.Error != MeasureError.None) {
          row = dgMeasurements.AddRow(BravoNor.Right);
          row["N"].Value = measurement.Number;
          // Hours and minutes only, with a dot: 14:05 shows as "14.05".
          row["Time"].Value = measurement.DateTime.ToString("HH.mm");
          row["Error"].Value = ((int)measurement.Error).ToString();
        }
      }
      if (dgMeasurements.Rows.Count>0) {
        dgMeasurements.SelectedRow = dgMeasurements.Rows[0];
        // Setting SelectedRow raises no event, so the Restore button is set for the new row here.
        dgMeasurements_SelectedCellChanged(dgMeasurements, null);
      }
    }

    private void btnRestore_Click(object sender, EventArgs e) {
      if (dgMeasurements.Rows.Count==0) {
        return;
      }
      // The N cell holds the measurement's Number, which is the key FindMeasurement looks up.
      int number = (int)(dgMeasurements.SelectedRow["N"].Value);
      Measurement measurement = session.FindMeasurement(number);
      // The grid is not touched here, so the row stays until session_Changed rebuilds it.
      measurement.Error = MeasureError.None;
    }

    private void btnView_Click(object sender, EventArgs e) {
      if (dgMeasurements.Rows.Count == 0) {
        return;
      }
      int number = (int)(dgMeasurements.SelectedRow["N"].Value);
      Measurement measurement = session.FindMeasurement(number);
      DisabledMeasurementViewDialog dialog = new DisabledMeasurementViewDialog(measurement);
      dialog.ShowDialog();
    }

    private void dgMeasurements_SelectedCellChanged(object sender, PADataTableCell cell) {
      if (dgMeasurements.Rows.Count == 0) {
        return;
      }
      int number = (int)(dgMeasurements.SelectedRow["N"].Value);
      Measurement measurement = session.FindMeasurement(number);
      // Rows with any other error can be viewed but not restored.
      btnRestore.Enabled = measurement.Error == MeasureError.UserDeleted;
    }

    private void dgMeasurements_MouseDoubleClick(object sender, MouseEventArgs e) {
      if (dgMeasurements.Rows.Count == 0) {
        return;
      }
      int number = (int)(dgMeasurements.SelectedRow["N"].Value);
      Measurement measurement = session.FindMeasurement(number);
      DisabledMeasurementViewDialog dialog = new DisabledMeasurementViewDialog(measurement);
      dialog.ShowDialog();
    }

    public MonitoringSession Session {
      get {
        return session;
      }
      set {
        // The old session is unsubscribed so its changes no longer rebuild this grid.
        if (session != null) {
          session.Changed -= session_Changed;
        }
        session = value;
        if (session == null) {
          dgMeasurements.ClearRows();
          return;
        }
        session_Changed(session);
        session.Changed += session_Changed;
      }
    }
  }
}
