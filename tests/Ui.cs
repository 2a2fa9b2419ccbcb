using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace UsbLoad.Tests {
  /// <summary>
  /// A real frmMain, shown and used as a user would; the stand-in drives that a test plugs in and a folder of its own.
  /// </summary>
  public class Ui : IDisposable {
    public readonly frmMain Main = new frmMain();
    public readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    private readonly List<string> drives = new List<string>();

    public Ui() {
      Directory.CreateDirectory(Dir);
      Main.Show();
    }

    public T Get<T>(string name) {
      return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
    }

    /// <summary>
    /// Plugs in a stand-in drive (stubs/usbkey); returns its mount point.
    /// </summary>
    public string Plug(string name) {
      Usbkey("plug", name);
      drives.Add(name);
      return "/media/" + name;
    }

    public static void Usbkey(string verb, string name) {
      string usbkey = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "usbkey");
      using (var p = Process.Start("sh", string.Format("\"{0}\" {1} {2}", usbkey, verb, name))) {
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
      }
    }

    /// <summary>
    /// Clicks the button and answers the dialogs that it opens, in turn: message boxes with only OK are pressed,
    /// the others go to the answers. Returns the message boxes as "CAPTION: text".
    /// </summary>
    public List<string> Click(string button, params Action<Form>[] answers) {
      var seen = new List<string>();
      var handled = new HashSet<Form>();
      int next = 0;
      using (var timer = new Timer { Interval = 50 }) {
        timer.Tick += (s, e) => {
          foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
            if (f == Main || !f.Visible || !handled.Add(f))
              continue;
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
              seen.Add(f.Text + ": " + text.GetValue(f));
            if (text != null && f.Controls.OfType<Button>().Count() == 1)
              Press("OK")(f);
            else if (next < answers.Length)
              answers[next++](f);
            else {
              next++;
              f.Close();
            }
          }
        };
        timer.Start();
        Get<Button>(button).PerformClick();
      }
      Assert.Equal(answers.Length, next);
      return seen;
    }

    public static Action<Form> Press(string text) {
      return f => f.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
    }

    /// <summary>
    /// Answers frmNumber with the number.
    /// </summary>
    public static Action<Form> Number(int nr) {
      return f => {
        ((NumericUpDown)f.Controls["valTermNumber"]).Value = nr;
        Press("OK")(f);
      };
    }

    /// <summary>
    /// Makes a stand-in key distribution: a file whose first line is its password.
    /// </summary>
    public string Dst(string name, string psw) {
      string path = Path.Combine(Dir, name);
      File.WriteAllText(path, psw + "\r\nkeys\r\n");
      return path;
    }

    /// <summary>
    /// Plugs in KEY1 and makes it a module numbered 42 through "Создать модуль"; returns its mount point.
    /// </summary>
    public string Module() {
      string key = Plug("KEY1");
      Click("btnCreate", Number(42));
      return key;
    }

    /// <summary>
    /// Writes the key distribution into the module through "Записать в модуль".
    /// </summary>
    public string[] Write(string dst, string psw, params Action<Form>[] answers) {
      Get<TextBox>("valDstPath").Text = dst;
      Get<TextBox>("valPsw").Text = psw;
      return Click("btnWriteDst", answers).ToArray();
    }

    public void Dispose() {
      Main.Dispose();
      foreach (string name in drives)
        Usbkey("unplug", name);
      Directory.Delete(Dir, true);
    }
  }
}
