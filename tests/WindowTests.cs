/*
 * Checks the main window's own controls: the logo and icon are set at start, btnWriteDst enables
 * only for an existing path, Browse fills the path, and the checkbox toggles password masking.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UsbLoad.Tests {
  public class WindowTests {
    [Fact]
    public void StartsWithArtAndWriteEnabledOnlyForAnExistingFile() {
      using (var ui = new Ui()) {
        Assert.NotNull(ui.Get<PictureBox>("picLogo").Image);
        Assert.NotNull(ui.Main.Icon);
        var write = ui.Get<Button>("btnWriteDst");
        var path = ui.Get<TextBox>("valDstPath");
        // The path is empty at start.
        Assert.False(write.Enabled);
        path.Text = Path.Combine(ui.Dir, "none.dst");
        // A path to a file that does not exist keeps the button disabled.
        Assert.False(write.Enabled);
        path.Text = ui.Dst("a.dst", "secret");
        Assert.True(write.Enabled);
      }
    }

    [Fact]
    public void BrowseFillsThePathWithTheChosenFile() {
      using (var ui = new Ui()) {
        string dst = ui.Dst("a.dst", "secret");
        ui.Click("btnBrowse", f => {
          // The file-name field is taken as the first combo box of exact type ComboBox with
          // DropDown style; subclasses are excluded.
          f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = dst;
          Ui.Press("Open")(f);
        });
        Assert.Equal(dst, ui.Get<TextBox>("valDstPath").Text);
      }
    }

    [Fact]
    public void ShowPasswordUnmasksAndMasks() {
      using (var ui = new Ui()) {
        var psw = ui.Get<TextBox>("valPsw");
        var show = ui.Get<CheckBox>("cbxShowPsw");
        // Checking the box turns masking off and unchecking turns it back on.
        show.Checked = true;
        Assert.False(psw.UseSystemPasswordChar);
        show.Checked = false;
        Assert.True(psw.UseSystemPasswordChar);
      }
    }
  }
}
