/*
 * Provides the main window for preparing removable drives as security modules and for writing key
 * distributions to them, reading them back and checking them. Every action starts by scanning
 * removable drives, and a drive counts as a module only when a terminal-number file sits at its
 * root and holds a correctly formatted number. Writing copies the chosen *.dst file into a
 * subdirectory, stores the password Base64-encoded twice, and adds a 16-byte MD5 value tied to
 * both the file and the terminal number. Reading back and checking reverse the double Base64 step,
 * and checking hands the result to the native password check. Creating a module asks for a number
 * through frmNumber and rebuilds the number file and the empty subdirectory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Diagnostics;
using System.ComponentModel;

namespace UsbLoad {

  public partial class frmMain : System.Windows.Forms.Form {
    /// <summary>
    /// Shared list that FindAllUSBKeys clears and refills on every call and then returns as the
    /// same instance, so a caller's list changes on the next scan.
    /// </summary>
    private List<string> usbs = new List<string>();
    private const string TERM_NUMBER_FILE = "term-number.txt";
    /// <summary>
    /// Nine-character prefix plus four zero-padded digits from frmNumber: nr 42 gives the prefix
    /// followed by "0042", 13 characters in all.
    /// </summary>
    private const int TERM_NUMBER_LENGTH = 13;
    private const string TERM_NUMBER_PREFIX = "F00137001";
    private const string USBKEY_VPN_DIR = "ViPNet";
    private const string VPN_PSW_FILE_CRYPTED = "iplirpsw.dat";
    /// <summary>
    /// Upper bound in bytes on the stored password file, checked by FindUSBKeyData before the file
    /// is ever read.
    /// </summary>
    private const int VPN_PSW_FILE_CRYPTED_MAX_LEN = 256;
    private const string VPN_DST_BIND_FILE = "iplir.dat";
    private const string VPN_LIB = "CryptAPI.dll";

    // номер генерируемого терминала
    private int prev_nr = 0;

    /// <summary>
    /// Native check through Cdecl with ANSI strings; a return of zero means the password does not
    /// open the distribution, and err carries the library's code for the message.
    /// </summary>
    [DllImport(VPN_LIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "IsPasswordCorrespondToDst")]
    static extern private byte IsPasswordCorrespondToDst(string dst, string psw, out uint err);

    /// <summary>
    /// Настройка активности кнопок.
    /// </summary>
    private void AdjustButtons() {
      // Called from the constructor and on every path edit, so the write button tracks whether the
      // typed path names an existing file.
      btnWriteDst.Enabled = (valDstPath.Text.Length > 0 && File.Exists(valDstPath.Text));
    }

    private void ShowError(string msg) {
      MessageBox.Show(this, msg, "ОШИБКА", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    private void ShowInfo(string msg, string title = null) {
      // A null title falls back to the default caption.
      MessageBox.Show(this, msg, title ?? "Запись ключевого дистрибутива ViPNet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    private bool Ask(string msg) {
      // Button2 is "No", so pressing Enter declines the action.
      return MessageBox.Show(this, msg, "ВНИМАНИЕ", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
         MessageBoxDefaultButton.Button2) == DialogResult.Yes;
    }

    /// <summary>
    /// Считывает заводской номер терминала в указанной директории.
    /// </summary>
    private string ReadTermNumber(string path) {
      // Stays null when the file is missing or empty, or when any exception is swallowed below;
      // otherwise it holds only the first line, trimmed.
      string ret = null;
      
      try {
        path = Path.Combine(path, TERM_NUMBER_FILE);
        if (File.Exists(path)) {
          using (var fs = new StreamReader(path, Encoding.Default)) {
            ret = fs.ReadLine();
            if (ret != null)
              ret = ret.Trim();
          }
        }
      }
      catch { }
      return ret;
    }

    private bool CheckTermNumber(string number) {
      bool ok = true;

      // Example: a 13-character string with the right prefix and "0042" at the end passes; "-042"
      // or " 042" there fails, because NumberStyles.None allows neither a sign nor whitespace.
      if (number.Length != TERM_NUMBER_LENGTH)
        ok = false;
      else if (!number.StartsWith(TERM_NUMBER_PREFIX))
        ok = false;
      else {
        // The parsed value is thrown away; only whether the parse succeeds matters.
        int nr = int.MinValue;
        if (!int.TryParse(number.Substring(TERM_NUMBER_PREFIX.Length), System.Globalization.NumberStyles.None, null, out nr))
          ok = false;
      }

      return ok;
    }

    /// <summary>
    /// Съёмный диск; в Unix съёмные носители монтируются в /media/.
    /// </summary>
    private static bool IsRemovable(System.IO.DriveInfo d) {
      // On Unix the drive type is not relied on alone, so a mount point under /media/ also counts.
      return d.DriveType == System.IO.DriveType.Removable
        || (Environment.OSVersion.Platform == PlatformID.Unix && d.Name.StartsWith("/media/"));
    }

    /// <summary>
    /// Ищет все подключенные модули безопасности.
    /// </summary>
    private List<string> FindAllUSBKeys() {
      usbs.Clear();
      foreach (System.IO.DriveInfo d in System.IO.DriveInfo.GetDrives()) {
        // A drive must be ready and carry the number file at its root to count as a module.
        if (IsRemovable(d) 
            && d.IsReady
            && File.Exists(Path.Combine(d.Name, TERM_NUMBER_FILE)))
          usbs.Add(d.Name);
      }
      return usbs;
    }

    /// <summary>
    /// Ищем подключенный модуль безопасности.
    /// </summary>
    private string FindUSBKey() {
      string path = null;

      List<string> usbkeys = FindAllUSBKeys();

      // Exactly one module must be attached; zero or several show an error and leave path null, as
      // does a missing or malformed number.
      if (usbkeys.Count == 0)
        ShowError("Модуль безопасности не найден.");
      else if (usbkeys.Count > 1)
        ShowError("Обнаружено более одного модуля безопасности.");
      else {
        string term_number = ReadTermNumber(usbkeys[0]);
        if (term_number == null)
          ShowError("Ошибка чтения заводского номера терминала.");
        else if (CheckTermNumber(term_number))
          path = usbkeys[0];
        else
          ShowError("Неверный формат заводского номера терминала.");
      }

      return path;
    }

    /// <summary>
    /// Очищает каталог модуля безопасности от файлов, записанных системой ViPNet.
    /// </summary>
    /// <returns>true - в случае успешной очистки</returns>
    /// <param name="usbkey">Каталог vpn на модуле безопасности</param>
    private bool ClearUSBKey(string usbkey) {
      bool ok = true;

      try {
        // Only top-level *.dst files and the two known files are deleted; anything else in the
        // directory stays. The first exception stops the loop and makes the result false.
        foreach (string file in Directory.GetFiles(usbkey, "*.dst", SearchOption.TopDirectoryOnly))
          File.Delete(file);

        string path = Path.Combine(usbkey, VPN_PSW_FILE_CRYPTED);
        if (File.Exists(path))
          File.Delete(path);

        path = Path.Combine(usbkey, VPN_DST_BIND_FILE);
        if (File.Exists(path))
          File.Delete(path);
      }
      catch {
        ok = false;
      }
      return ok;
    }

    /// <summary>
    /// Записываем ключевой дистрибутив в USB-ключ.
    /// Полагаем, что перед этим была осуществлена проверка пароля (соответствие пароля дистрибутиву).
    /// </summary>
    /// <param name="usbkey">USB-ключ.</param>
    /// <param name="dst">Полный путь к ключевому дистрибутиву.</param>
    /// <param name="psw">Пароль ключевого дистрибутива.</param>
    /// <returns>true - в случае успешной записи.</returns>
    private bool WriteDst(string usbkey, string dst, string psw) {
      bool ok = false;

      try {
        // Read before usbkey is changed to the subdirectory, because the number file lives at the
        // drive root.
        string term_number = ReadTermNumber(usbkey);
        usbkey = Path.Combine(usbkey, USBKEY_VPN_DIR);
        if (Directory.Exists(usbkey)) {
          // An existing directory is emptied of the previous distribution; if that fails nothing
          // new is copied.
          if (!ClearUSBKey(usbkey))
            return false;
        }
        else
          Directory.CreateDirectory(usbkey);

        // Keeps the source file name and overwrites a file with the same name.
        File.Copy(dst, Path.Combine(usbkey, Path.GetFileName(dst)), true);

        // пароль шифруем дважды
        psw = Convert.ToBase64String(Encoding.Default.GetBytes(psw));
        // Example: "ab" becomes "YWI=" after the first pass and "WVdJPQ==" after the second;
        // btnReadDst_Click and btnCheckDst_Click undo both passes in reverse order.
        psw = Convert.ToBase64String(Encoding.Default.GetBytes(psw));
        File.WriteAllText(Path.Combine(usbkey, VPN_PSW_FILE_CRYPTED), psw, Encoding.Default);

        // Bytes 0–15 receive the MD5 of the distribution file and bytes 16–31 the MD5 of the ASCII
        // terminal number; the MD5 of these 32 bytes is the 16-byte value written below.
        byte[] hash_array = new byte[32];
        MD5 md5 = MD5.Create();

        using (FileStream fs = new FileStream(dst, FileMode.Open, FileAccess.Read)) {
          md5.ComputeHash(fs);
        }
        // Copied out now because the next ComputeHash replaces md5.Hash.
        md5.Hash.CopyTo(hash_array, 0);

        // A null term_number makes GetBytes throw, and the catch below turns that into false.
        md5.ComputeHash(Encoding.ASCII.GetBytes(term_number));
        md5.Hash.CopyTo(hash_array, 16);

        md5.ComputeHash(hash_array);

        File.WriteAllBytes(Path.Combine(usbkey, VPN_DST_BIND_FILE), md5.Hash);

        ok = true;
      }
      catch { }

      return ok;
    }

    /// <summary>
    /// Ищет подключенный USB-ключ и проверяет наличие в нем записанного
    /// ключевого дистрибутива ViPNet.
    /// </summary>
    /// <param name="dst">Полный путь к ключевому дистрибутиву с USB-ключа.</param>
    /// <param name="psw_crypted">Полный путь к файлу с зашифрованным паролем ключевого дистрибутива на USB-ключе.</param>
    /// <returns>true - в случае успеха.</returns>
    private bool FindUSBKeyData(ref string dst, ref string psw_crypted) {
      // Callers should act only on the return value: dst is assigned before the password file is
      // checked, so it can change even when false is returned.
      bool ret = false;

      string usbkey = FindUSBKey();
      if (usbkey != null) {
        // ищем ключевой дистрибутив
        string s_dst = Path.Combine(usbkey, USBKEY_VPN_DIR);
        if (!Directory.Exists(s_dst))
          ShowError("В модуле безопасности не обнаружен ключевой дистрибутив ViPNet.");
        else {
          // Exactly one *.dst file must sit directly in the subdirectory; nested files are not
          // searched.
          string[] dst_files = Directory.GetFiles(s_dst, "*.dst", SearchOption.TopDirectoryOnly);
          if (dst_files.Length == 0)
            ShowError("В модуле безопасности не обнаружен ключевой дистрибутив ViPNet.");
          else if (dst_files.Length > 1)
            ShowError("В модуле безопасности обнаружено более одного ключевого дистрибутива ViPNet.");
          else {
            // ищем пароль ключа
            dst = dst_files[0];
            string s_psw = Path.Combine(s_dst, VPN_PSW_FILE_CRYPTED);
            if (File.Exists(s_psw)) {
              FileInfo fi = new FileInfo(s_psw);
              // Oversized files are rejected as malformed instead of being decoded.
              if (fi.Length > VPN_PSW_FILE_CRYPTED_MAX_LEN)
                ShowError("Неверный формат пароля ключевого дистрибутива ViPNet.");
              else {
                psw_crypted = s_psw;
                ret = true;
              }
            }
            else
              ShowError("В модуле безопасности не записан пароль ключевого дистрибутива ViPNet.");
          }
        }
      }

      return ret;
    }

    /// <summary>
    /// Проверяет состветствие пароля ключевому дистрибутиву.
    /// </summary>
    /// <param name="dst">Путь к ключевому дистрибутиву.</param>
    /// <param name="psw">Пароль.</param>
    /// <returns>true - если пароль соответствует дистрибутиву.</returns>
    private bool CheckPassword(string dst, string psw) {
      bool ret = false;
      uint err = 0;

      // Nonzero means the password matches; the native error code goes into the message for a
      // mismatch.
      if (IsPasswordCorrespondToDst(dst, psw, out err) == 0)
        ShowError(string.Format("Неверный пароль ключевого дистрибутива ViPNet ({0}).", err));
      else
        ret = true;

      return ret;
    }

    private void picLogo_MouseUp(object sender, MouseEventArgs e) {
      Process.Start(@"http://vendor.example");
    }

    private void btnBrowse_Click(object sender, EventArgs e) {
      OpenFileDialog fd = new OpenFileDialog();
      fd.AddExtension = true;
      fd.AutoUpgradeEnabled = true;
      fd.CheckFileExists = true;
      fd.CheckPathExists = true;
      fd.DefaultExt = "dst";
      fd.DereferenceLinks = true;
      fd.Filter = "Ключевые дистрибутивы ViPNet (*.dst)|*.dst|Все файлы (*.*)|*.*";
      fd.FilterIndex = 1;
      fd.InitialDirectory = Application.StartupPath;
      fd.Multiselect = false;
      fd.RestoreDirectory = false;
      fd.ShowHelp = false;
      fd.ShowReadOnly = false;
      fd.SupportMultiDottedExtensions = true;
      fd.Title = "Выберите файл ключевого дистрибутива";
      fd.ValidateNames = true;

      // Only an accepted dialog changes the text, which fires TextChanged and so re-runs
      // AdjustButtons.
      if (fd.ShowDialog() == DialogResult.OK)
        valDstPath.Text = fd.FileName;
    }

    private void valDstPath_TextChanged(object sender, EventArgs e) {
      AdjustButtons();
    }

    private void cbxShowPsw_CheckedChanged(object sender, EventArgs e) {
      // Checking the box shows the password in plain text.
      valPsw.UseSystemPasswordChar = !cbxShowPsw.Checked;
    }

    private void btnWriteDst_Click(object sender, EventArgs e) {
      // Module lookup, path check and native password check all run before anything on the drive
      // is touched.
      string usbkey = FindUSBKey();
      if (usbkey != null) {
        string path = valDstPath.Text;
        string psw = valPsw.Text;
        if (path.Length == 0 || !File.Exists(path)) {
          ShowError("Не найден указанный файл ключевого дистрибутива.");
          return;
        }

        if (CheckPassword(path, psw)) {

          // проверяем наличие старого
          string usbkey_vpn = Path.Combine(usbkey, USBKEY_VPN_DIR);
          // Prompts only when a *.dst or the password file is present; a lone bind file does not
          // trigger the question.
          if (Directory.Exists(usbkey_vpn)
              && (Directory.GetFiles(usbkey_vpn, "*.dst", SearchOption.TopDirectoryOnly).Length > 0
                  || File.Exists(Path.Combine(usbkey_vpn, VPN_PSW_FILE_CRYPTED))))

            if (!Ask("В модуле безопасности обнаружен предыдущий ключевой дистрибутив ViPNet. При записи нового дистрибутива "
                     + "он будет удалён. Вы хотите продолжить?"))
              return;

          // WriteDst receives the plain password and applies the double Base64 encoding itself.
          if (WriteDst(usbkey, path, psw))
            ShowInfo("Ключевой дистрибутив ViPNet успешно записан в модуль безопасности.");
          else
            ShowError("Ошибка записи ключевого дистрибутива ViPNet в модуль безопасности.");
        }
      }
    }

    private void btnReadNumber_Click(object sender, EventArgs e) {
      string path = FindUSBKey();
      if (path != null) {
        // The number is read again here, although FindUSBKey has already validated it, and then
        // shown.
        string term_nr = ReadTermNumber(path);
        if (term_nr == null)
          ShowError("Ошибка чтения заводского номера терминала.");
        else if (CheckTermNumber(term_nr))
          ShowInfo(string.Format("Заводской номер терминала {0}.", term_nr), "Заводской номер терминала");
        else
          ShowError("Неверный формат заводского номера терминала.");
      }
    }

    private void btnReadDst_Click(object sender, EventArgs e) {
      FolderBrowserDialog fb = new FolderBrowserDialog();
      fb.Description = "Выберите каталог для сохранения содержимого модуля безопасности";
      fb.ShowNewFolderButton = true;

      if (fb.ShowDialog() == DialogResult.OK) {
        string d = fb.SelectedPath;
        if(Directory.Exists(d))  {
          try {
            string dst = null;
            string psw_crypted = null;
            // File.Copy without overwrite throws when the target folder already has a file with
            // that name; the catch below reports it.
            if (FindUSBKeyData(ref dst, ref psw_crypted)) {
              // записываем дистрибутив
              File.Copy(dst, Path.Combine(d, Path.GetFileName(dst)));

              // читаем и расшифровываем комбинированным алгоритмом пароль
              string s = File.ReadAllText(psw_crypted);
              if (s != null) {
                // расшифровываем дважды
                s = Encoding.Default.GetString(Convert.FromBase64String(s));
                // After the second decode a CRLF is appended, so password.txt ends with a line
                // break.
                s = Encoding.Default.GetString(Convert.FromBase64String(s)) + "\r\n";

                // записываем
                psw_crypted = Path.Combine(d, "password.txt");
                File.WriteAllText(psw_crypted, s, Encoding.Default);

                ShowInfo("Ключевой дистрибутив и файл пароля были "
                  + string.Format("записаны в каталог {0}.", d), "Чтение данных модуля безопасности");
              }
              else
                ShowError("Ошибка чтения пароля ключевого дистрибутива ViPNet.");
            }
          }
          catch (Exception ex) {
            // Also reports a FormatException when the stored text is not valid Base64.
            ShowError(string.Format("Ошибка чтения данных из модуля безопасности: {0}", ex.Message));
          }
        }
        else
          ShowError("Каталог для сохранения данных модуля безопасности не найден.");
      }
    }

    private void btnCheckDst_Click(object sender, EventArgs e) {
      string dst = null;
      string psw_crypted = null;
      if (FindUSBKeyData(ref dst, ref psw_crypted)) {
        try {
          // читаем и расшифровываем комбинированным алгоритмом пароль
          string psw = File.ReadAllText(psw_crypted, Encoding.Default);

          // расшифровываем дважды
          psw = Encoding.Default.GetString(Convert.FromBase64String(psw));
          // The password decoded here goes to the same native check used before writing, so it
          // verifies the stored copy end to end.
          psw = Encoding.Default.GetString(Convert.FromBase64String(psw));

          // проверяем пароль
          if (CheckPassword(dst, psw))
            ShowInfo("В модуле безопасности ошибок не обнаружено.", "Проверка модуля безопасности");
        }
        catch (Exception ex) {
          ShowError(string.Format("Ошибка проверки пароля ключевого дистрибутива: {0}", ex.Message));
        }
      }
    }

    private void btnCreate_Click(object sender, EventArgs e) {
      CreateUSBKey();
    }

    public frmMain() {
      // AdjustButtons runs after the controls exist, so the write button starts disabled while the
      // path is empty.
      InitializeComponent();
      AdjustButtons();
    }

    /// <summary>
    /// Проинициализировать модуль безопасности.
    /// </summary>
    private bool CreateUSBKey() {
      // ищем единственный usb-ключ
      string usbkey = null;
      List<string> usbkeys = new List<string>();
      List<string> usbkeys_with_number = new List<string>();
      // Both lists are filled in one pass. Example: one blank drive picks that drive; a blank
      // drive plus a numbered one picks the numbered drive; two numbered drives, or two blank
      // drives with no numbered one, show an error.
      foreach (System.IO.DriveInfo d in System.IO.DriveInfo.GetDrives()) {
        if (IsRemovable(d) && d.IsReady) {
          // считаем и все usb-диски, и usb-диски без номера, и usb-диски с файлом номера
          usbkeys.Add(d.Name);
          if (File.Exists(Path.Combine(d.Name, TERM_NUMBER_FILE)))
            usbkeys_with_number.Add(d.Name);
        }
      }

      if (usbkeys.Count == 0)
        ShowError("Не найдено ни одного USB-диска.");
      else if (usbkeys_with_number.Count > 1)
        ShowError("Обнаружено более одного модуля безопасности. Оставьте только тот, который вы хотите проинициализировать.");
      else if (usbkeys_with_number.Count == 0 && usbkeys.Count > 1)
        ShowError("Обнаружено более одного USB-диска. Оставьте только тот, на котором вы хотите создать модуль безопасности.");
      else
        usbkey = (usbkeys_with_number.Count == 1) ? usbkeys_with_number[0] : usbkeys[0];

      if (usbkey == null)
        return false;

      // Confirmation is asked only when the chosen drive already holds a number file, since its
      // contents are about to be removed.
      if (usbkeys_with_number.Count > 0
          && !Ask("Модуль безопасности будет создан заново. Все предыдущие данные будут удалены. Продолжить?"))
        return false;

      // запрашиваем номер
      string term_nr = null;
      // prev_nr pre-fills the dialog and is updated only on OK, so the next dialog starts at the
      // last accepted number; frmNumber throws if nr lies outside 0–9999.
      using (frmNumber fn = new frmNumber(TERM_NUMBER_PREFIX, prev_nr)) {
        if (fn.ShowDialog(this) == DialogResult.OK) {
          prev_nr = fn.nr;
          term_nr = fn.term_nr;
        }
      }
      if (term_nr == null)
        return false;

      // The old subdirectory is removed recursively before the number file, and each failure stops
      // the whole creation with an error.
      string target = Path.Combine(usbkey, USBKEY_VPN_DIR);
      if (Directory.Exists(target)) {
        try {
          Directory.Delete(target, true);
        }
        catch (Exception e) {
          ShowError(string.Format("Ошибка удаления каталога {0}: {1}", target, e.Message));
          return false;
        }
      }

      target = Path.Combine(usbkey, TERM_NUMBER_FILE);
      if (File.Exists(target)) {
        try {
          File.Delete(target);
        }
        catch (Exception e) {
          ShowError(string.Format("Ошибка удаления файла {0}: {1}", target, e.Message));
          return false;
        }
      }

      // записываем файл
      try {
        // Only the first line matters to ReadTermNumber, so the blank line and the footer after
        // the number never affect validation.
        File.WriteAllText(target, 
            string.Format("{0}\r\n\r\n", term_nr)
          + string.Format("Файл создан с помощью usbload {0:dd.MM.yyyy HH:mm:ss zzz}.\r\n", DateTime.Now)
          + "(c) АО \"Образец\", 2020.\r\n");
      }
      catch(Exception e) {
        ShowError(string.Format("Ошибка создания файла {0}: {1}", target, e.Message));
        return false;
      }

      // и создаём каталог
      target = Path.Combine(usbkey, USBKEY_VPN_DIR);
      try {
        // Leaves an empty subdirectory that WriteDst later fills.
        Directory.CreateDirectory(target);
      }
      catch (Exception e) {
        ShowError(string.Format("Ошибка создания каталога {0}: {1}", target, e.Message));
        return false;
      }

      ShowInfo(string.Format("На диске {0} успешно создана структура модуля безопасности.", usbkey));
      return true;
    }

    /// <summary>
    /// Releases components created in InitializeComponent, such as the tooltip.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and attaches every event handler used above, including TextChanged for the
    /// path box and CheckedChanged for the checkbox.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      this.picLogo = new System.Windows.Forms.PictureBox();
      this.ttHint = new System.Windows.Forms.ToolTip(this.components);
      this.btnBrowse = new System.Windows.Forms.Button();
      this.lblDstPath = new System.Windows.Forms.Label();
      this.valDstPath = new System.Windows.Forms.TextBox();
      this.lblPsw = new System.Windows.Forms.Label();
      this.valPsw = new System.Windows.Forms.TextBox();
      this.btnWriteDst = new System.Windows.Forms.Button();
      this.btnReadNumber = new System.Windows.Forms.Button();
      this.btnReadDst = new System.Windows.Forms.Button();
      this.btnCheckDst = new System.Windows.Forms.Button();
      this.cbxShowPsw = new System.Windows.Forms.CheckBox();
      this.btnCreate = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // picLogo
      // 
      this.picLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(223)))), ((int)(((byte)(253)))));
      this.picLogo.Cursor = System.Windows.Forms.Cursors.Hand;
      this.picLogo.Dock = System.Windows.Forms.DockStyle.Left;
      this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
      this.picLogo.Location = new System.Drawing.Point(0, 0);
      this.picLogo.Name = "picLogo";
      this.picLogo.Size = new System.Drawing.Size(65, 232);
      this.picLogo.TabIndex = 0;
      this.picLogo.TabStop = false;
      this.ttHint.SetToolTip(this.picLogo, "АО \"Образец\"");
      this.picLogo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picLogo_MouseUp);
      // 
      // btnBrowse
      // 
      this.btnBrowse.FlatAppearance.BorderSize = 0;
      this.btnBrowse.Location = new System.Drawing.Point(345, 26);
      this.btnBrowse.Margin = new System.Windows.Forms.Padding(0);
      this.btnBrowse.Name = "btnBrowse";
      this.btnBrowse.Size = new System.Drawing.Size(25, 20);
      this.btnBrowse.TabIndex = 5;
      this.btnBrowse.Text = "···";
      this.btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.ttHint.SetToolTip(this.btnBrowse, "Указать файл ключевого дистрибутива");
      this.btnBrowse.UseVisualStyleBackColor = true;
      this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
      // 
      // lblDstPath
      // 
      this.lblDstPath.Location = new System.Drawing.Point(74, 8);
      this.lblDstPath.Name = "lblDstPath";
      this.lblDstPath.Size = new System.Drawing.Size(270, 15);
      this.lblDstPath.TabIndex = 1;
      this.lblDstPath.Text = "Файл ключевого дистрибутива";
      // 
      // valDstPath
      // 
      this.valDstPath.Location = new System.Drawing.Point(74, 26);
      this.valDstPath.Name = "valDstPath";
      this.valDstPath.Size = new System.Drawing.Size(270, 20);
      this.valDstPath.TabIndex = 2;
      this.valDstPath.TextChanged += new System.EventHandler(this.valDstPath_TextChanged);
      // 
      // lblPsw
      // 
      this.lblPsw.Location = new System.Drawing.Point(74, 55);
      this.lblPsw.Name = "lblPsw";
      this.lblPsw.Size = new System.Drawing.Size(270, 15);
      this.lblPsw.TabIndex = 3;
      this.lblPsw.Text = "Пароль";
      // 
      // valPsw
      // 
      this.valPsw.Location = new System.Drawing.Point(74, 73);
      this.valPsw.MaxLength = 32;
      this.valPsw.Name = "valPsw";
      this.valPsw.Size = new System.Drawing.Size(270, 20);
      this.valPsw.TabIndex = 4;
      this.valPsw.UseSystemPasswordChar = true;
      // 
      // btnWriteDst
      // 
      this.btnWriteDst.Location = new System.Drawing.Point(74, 133);
      this.btnWriteDst.Name = "btnWriteDst";
      this.btnWriteDst.Size = new System.Drawing.Size(130, 25);
      this.btnWriteDst.TabIndex = 6;
      this.btnWriteDst.Text = "Записать в модуль";
      this.btnWriteDst.UseVisualStyleBackColor = true;
      this.btnWriteDst.Click += new System.EventHandler(this.btnWriteDst_Click);
      // 
      // btnReadNumber
      // 
      this.btnReadNumber.Location = new System.Drawing.Point(213, 133);
      this.btnReadNumber.Name = "btnReadNumber";
      this.btnReadNumber.Size = new System.Drawing.Size(130, 25);
      this.btnReadNumber.TabIndex = 7;
      this.btnReadNumber.Text = "Посмотреть номер";
      this.btnReadNumber.UseVisualStyleBackColor = true;
      this.btnReadNumber.Click += new System.EventHandler(this.btnReadNumber_Click);
      // 
      // btnReadDst
      // 
      this.btnReadDst.Location = new System.Drawing.Point(74, 164);
      this.btnReadDst.Name = "btnReadDst";
      this.btnReadDst.Size = new System.Drawing.Size(130, 25);
      this.btnReadDst.TabIndex = 8;
      this.btnReadDst.Text = "Прочитать из модуля";
      this.btnReadDst.UseVisualStyleBackColor = true;
      this.btnReadDst.Click += new System.EventHandler(this.btnReadDst_Click);
      // 
      // btnCheckDst
      // 
      this.btnCheckDst.Location = new System.Drawing.Point(213, 164);
      this.btnCheckDst.Name = "btnCheckDst";
      this.btnCheckDst.Size = new System.Drawing.Size(130, 25);
      this.btnCheckDst.TabIndex = 9;
      this.btnCheckDst.Text = "Проверить модуль";
      this.btnCheckDst.UseVisualStyleBackColor = true;
      this.btnCheckDst.Click += new System.EventHandler(this.btnCheckDst_Click);
      // 
      // cbxShowPsw
      // 
      this.cbxShowPsw.Location = new System.Drawing.Point(74, 101);
      this.cbxShowPsw.Name = "cbxShowPsw";
      this.cbxShowPsw.Size = new System.Drawing.Size(270, 15);
      this.cbxShowPsw.TabIndex = 10;
      this.cbxShowPsw.Text = "Показать пароль";
      this.cbxShowPsw.UseVisualStyleBackColor = true;
      this.cbxShowPsw.CheckedChanged += new System.EventHandler(this.cbxShowPsw_CheckedChanged);
      // 
      // btnCreate
      // 
      this.btnCreate.Location = new System.Drawing.Point(144, 195);
      this.btnCreate.Name = "btnCreate";
      this.btnCreate.Size = new System.Drawing.Size(130, 25);
      this.btnCreate.TabIndex = 11;
      this.btnCreate.Text = "Создать модуль";
      this.btnCreate.UseVisualStyleBackColor = true;
      this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
      // 
      // frmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(374, 232);
      this.Controls.Add(this.btnCreate);
      this.Controls.Add(this.cbxShowPsw);
      this.Controls.Add(this.btnCheckDst);
      this.Controls.Add(this.btnReadDst);
      this.Controls.Add(this.btnReadNumber);
      this.Controls.Add(this.btnWriteDst);
      this.Controls.Add(this.btnBrowse);
      this.Controls.Add(this.valPsw);
      this.Controls.Add(this.lblPsw);
      this.Controls.Add(this.valDstPath);
      this.Controls.Add(this.lblDstPath);
      this.Controls.Add(this.picLogo);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "frmMain";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Работа с модулем безопасности";
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }

}
