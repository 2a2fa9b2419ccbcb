/*
 * Drives the real main window to check the security-module buttons end to end. Each test gets a
 * fresh Ui that plugs in named drives mounted under /media. The tests then assert on the message
 * boxes each click produces and on the files left on the drives. Dialog answers are passed to
 * Click in the order the dialogs open, and Click fails if any answer goes unused.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbLoad.Tests {
  public class ModuleTests {
    /// <summary>
    /// Caption and separator that Click prefixes to the text of every successful write or create
    /// message box.
    /// </summary>
    private const string INFO = "Запись ключевого дистрибутива ViPNet: ";

    [Fact]
    public void CreateWritesTheNumberAndRemakesAModuleOnlyAfterYes() {
      using (var ui = new Ui()) {
        string key = ui.Plug("KEY1");
        // Plug returns /media/KEY1, and the number dialog is answered with 42.
        Assert.Equal(new[] { INFO + "На диске /media/KEY1 успешно создана структура модуля безопасности." },
          ui.Click("btnCreate", Ui.Number(42)));
        // The number is zero-padded to four digits after the fixed prefix: 42 gives 0042, and 7
        // below gives 0007.
        Assert.Equal("F001370010042", File.ReadAllLines(Path.Combine(key, "term-number.txt"))[0]);
        // Create leaves an empty ViPNet folder, which is what the later create is asked to
        // replace.
        Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(key, "ViPNet")));

        File.WriteAllText(Path.Combine(key, "ViPNet", "old.dst"), "old");
        // A second create asks first, and answering No keeps the old file.
        ui.Click("btnCreate", Ui.Press("No"));
        Assert.True(File.Exists(Path.Combine(key, "ViPNet", "old.dst")));

        // The confirmation comes before the number dialog, so Yes must precede Number(7).
        ui.Click("btnCreate", Ui.Press("Yes"), Ui.Number(7));
        Assert.Equal("F001370010007", File.ReadAllLines(Path.Combine(key, "term-number.txt"))[0]);
        Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(key, "ViPNet")));
      }
    }

    [Fact]
    public void ViewNumberShowsItOrTheFormatError() {
      using (var ui = new Ui()) {
        string key = ui.Module();
        // Both halves of the message begin with the same words: one is the caption and the other
        // is the box text.
        Assert.Equal(new[] { "Заводской номер терминала: Заводской номер терминала F001370010042." }, ui.Click("btnReadNumber"));

        // Only the last character is changed to a letter, so the format check looks at every
        // position.
        File.WriteAllText(Path.Combine(key, "term-number.txt"), "F00137001004X\r\n");
        Assert.Equal(new[] { "ОШИБКА: Неверный формат заводского номера терминала." }, ui.Click("btnReadNumber"));
      }
    }

    [Fact]
    public void ReadCopiesTheDistributionAndItsPasswordIntoTheChosenFolder() {
      using (var ui = new Ui()) {
        ui.Module();
        // The module must hold a distribution before btnReadDst has anything to copy.
        ui.Write(ui.Dst("a.dst", "secret"), "secret");

        string target = ui.Plug("OUT");
        ui.Click("btnReadDst", f => {
          // the folder is chosen in the dialog's tree: My Computer, then the drive
          var tree = f.Controls.OfType<TreeView>().Single();
          var computer = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
          computer.Expand();
          // The drive is matched by a node text containing its usbkey name.
          tree.SelectedNode = computer.Nodes.Cast<TreeNode>().Single(n => n.Text.Contains("usbkey-OUT"));
          Ui.Press("OK")(f);
        });
        Assert.Equal(File.ReadAllText(Path.Combine(ui.Dir, "a.dst")), File.ReadAllText(Path.Combine(target, "a.dst")));
        // The password is written with a trailing CRLF.
        Assert.Equal("secret\r\n", File.ReadAllText(Path.Combine(target, "password.txt")));
      }
    }

    [Fact]
    public void MissingOrAmbiguousDrivesEndInAnErrorWithNothingWritten() {
      using (var ui = new Ui()) {
        // With nothing plugged in, each button reports its own kind of missing drive.
        Assert.Equal(new[] { "ОШИБКА: Не найдено ни одного USB-диска." }, ui.Click("btnCreate"));
        Assert.Equal(new[] { "ОШИБКА: Модуль безопасности не найден." }, ui.Click("btnReadNumber"));

        string[] keys = { ui.Plug("KEY1"), ui.Plug("KEY2") };
        Assert.Equal(new[] { "ОШИБКА: Обнаружено более одного USB-диска. Оставьте только тот, на котором вы хотите создать модуль безопасности." },
          ui.Click("btnCreate"));
        // The refusal happens before any drive is touched.
        foreach (string key in keys)
          Assert.Empty(Directory.GetFileSystemEntries(key));

        foreach (string key in keys)
          File.WriteAllText(Path.Combine(key, "term-number.txt"), "F001370010042\r\n");
        Assert.Equal(new[] { "ОШИБКА: Обнаружено более одного модуля безопасности. Оставьте только тот, который вы хотите проинициализировать." },
          ui.Click("btnCreate"));
        Assert.Equal(new[] { "ОШИБКА: Обнаружено более одного модуля безопасности." }, ui.Click("btnReadNumber"));
        // Each drive still holds only the term-number.txt written above.
        foreach (string key in keys)
          Assert.Single(Directory.GetFileSystemEntries(key));
      }
    }
  }
}
