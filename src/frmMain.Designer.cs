namespace UsbLoad {
  partial class frmMain {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.PictureBox picLogo;
    private System.Windows.Forms.ToolTip ttHint;
    private System.Windows.Forms.Label lblDstPath;
    private System.Windows.Forms.TextBox valDstPath;
    private System.Windows.Forms.Label lblPsw;
    private System.Windows.Forms.TextBox valPsw;
    private System.Windows.Forms.Button btnBrowse;
    private System.Windows.Forms.Button btnWriteDst;
    private System.Windows.Forms.Button btnReadNumber;
    private System.Windows.Forms.Button btnReadDst;
    private System.Windows.Forms.Button btnCheckDst;
    private System.Windows.Forms.CheckBox cbxShowPsw;
    private System.Windows.Forms.Button btnCreate;
  }
}
