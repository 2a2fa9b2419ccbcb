using System;
using System.Windows.Forms;

namespace UsbLoad {
  /// <summary>
  /// Форма для запроса номера генерируемого терминала.
  /// </summary>
  public partial class frmNumber : Form {
    #region Properties
    private string _prefix = string.Empty;

    /// <summary>
    /// Формат заводского номера терминала изделия.
    /// </summary>
    public string term_nr {
      get;
      private set;
    }

    /// <summary>
    /// Порядковый номер заводского номера.
    /// </summary>
    public int nr {
      get;
      private set;
    }
    #endregion

    private void MakeTermNr() {
      nr = (int)valTermNumber.Value;
      // d4 pads to four digits, e.g. 42 becomes "0042", giving a 13-character number with the
      // 9-character prefix.
      term_nr = string.Format("{0}{1:d4}", _prefix, nr);
    }

    private void btnOK_Click(object sender, EventArgs e) {
      // Only the OK button sets the values, so after Cancel term_nr stays null.
      MakeTermNr();
    }

    #region Constructor
    public frmNumber(string prefix, int nr = 0) {
      if (prefix == null)
        throw new ArgumentNullException("prefix");

      if (prefix.Length != 9 || nr < 0 || nr > 9999)
        throw new ArgumentOutOfRangeException("nr");

      _prefix = prefix;
      InitializeComponent();
      // Set after InitializeComponent because the control exists only then; this replaces the
      // designer value.
      valTermNumber.Value = nr;
    }
    #endregion
  }
}
