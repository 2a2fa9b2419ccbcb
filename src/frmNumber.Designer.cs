namespace UsbLoad {
  partial class frmNumber {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.lblPrefix = new System.Windows.Forms.Label();
      this.valTermNumber = new System.Windows.Forms.NumericUpDown();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.valTermNumber)).BeginInit();
      this.SuspendLayout();
      // 
      // lblPrefix
      // 
      this.lblPrefix.Location = new System.Drawing.Point(67, 9);
      this.lblPrefix.Name = "lblPrefix";
      this.lblPrefix.Size = new System.Drawing.Size(70, 15);
      this.lblPrefix.TabIndex = 1;
      this.lblPrefix.Text = "F00137001";
      this.lblPrefix.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // valTermNumber
      // 
      this.valTermNumber.Location = new System.Drawing.Point(141, 6);
      this.valTermNumber.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
      this.valTermNumber.Name = "valTermNumber";
      this.valTermNumber.Size = new System.Drawing.Size(77, 20);
      this.valTermNumber.TabIndex = 2;
      this.valTermNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(39, 50);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(100, 25);
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(145, 50);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(100, 25);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "Отмена";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // frmNumber
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(284, 82);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.valTermNumber);
      this.Controls.Add(this.lblPrefix);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmNumber";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Заводской номер терминала";
      ((System.ComponentModel.ISupportInitialize)(this.valTermNumber)).EndInit();
      this.ResumeLayout(false);

    }

    private System.Windows.Forms.Label lblPrefix;
    private System.Windows.Forms.NumericUpDown valTermNumber;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
  }
}
