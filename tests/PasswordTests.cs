/*
 * Exercises writing a key distribution into a module and checking it afterwards. Ui.Dst makes a
 * file whose first line is treated as its password, so a mismatching password yields the WRONG
 * message. The first test also recomputes the module's binding file from the distribution bytes
 * and the terminal number.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace UsbLoad.Tests {
  public class PasswordTests {
    private const string WRONG = "ОШИБКА: Неверный пароль ключевого дистрибутива ViPNet (2).";

    [Fact]
    public void WriteChecksThePasswordAndAsksBeforeReplacingAnEarlierDistribution() {
      using (var ui = new Ui()) {
        // a module without its ViPNet folder yet, and a distribution on a write-protected drive
        string vpn = Path.Combine(ui.Module(), "ViPNet");
        Directory.Delete(vpn);
        string dst = Path.Combine(ui.Plug("DST"), "a.dst");
        File.Copy(ui.Dst("a.dst", "secret"), dst);
        Ui.Usbkey("lock", "DST");
        // A wrong password is rejected before anything is created, so the missing ViPNet folder
        // stays missing.
        Assert.Equal(new[] { WRONG }, ui.Write(dst, "wrong"));
        Assert.False(Directory.Exists(vpn));

        Assert.Equal(new[] { "Запись ключевого дистрибутива ViPNet: Ключевой дистрибутив ViPNet успешно записан в модуль безопасности." },
          ui.Write(dst, "secret"));
        Assert.Equal(File.ReadAllBytes(dst), File.ReadAllBytes(Path.Combine(vpn, "a.dst")));
        // iplirpsw.dat holds Base64 text, and its decoded UTF-8 must equal the fixed string.
        Assert.Equal("c2VjcmV0", Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(Path.Combine(vpn, "iplirpsw.dat")))));
        MD5 md5 = MD5.Create();
        // The binding input is MD5 of the distribution bytes followed by MD5 of the ASCII number:
        // 16 plus 16 gives 32 bytes.
        byte[] bind = md5.ComputeHash(File.ReadAllBytes(dst)).Concat(md5.ComputeHash(Encoding.ASCII.GetBytes("F001370010042"))).ToArray();
        // iplir.dat is the 16-byte MD5 of those 32 bytes.
        Assert.Equal(md5.ComputeHash(bind), File.ReadAllBytes(Path.Combine(vpn, "iplir.dat")));

        // an earlier password file on its own is an earlier distribution too
        File.Delete(Path.Combine(vpn, "a.dst"));
        ui.Write(ui.Dst("b.dst", "other"), "other", Ui.Press("No"));
        // Answering No leaves only the two earlier files, and b.dst is not copied.
        Assert.Equal(new[] { "iplir.dat", "iplirpsw.dat" }, Directory.GetFiles(vpn).Select(Path.GetFileName).OrderBy(n => n));
      }
    }

    [Fact]
    public void CheckFindsNoErrorsInAWrittenModuleAndAPasswordThatNoLongerOpensItsDistribution() {
      using (var ui = new Ui()) {
        string vpn = Path.Combine(ui.Module(), "ViPNet");
        ui.Write(ui.Dst("a.dst", "secret"), "secret");
        Assert.Equal(new[] { "Проверка модуля безопасности: В модуле безопасности ошибок не обнаружено." }, ui.Click("btnCheckDst"));

        // The first line no longer equals the stored password, so the check fails.
        File.WriteAllText(Path.Combine(vpn, "a.dst"), "other\r\n");
        Assert.Equal(new[] { WRONG }, ui.Click("btnCheckDst"));
      }
    }
  }
}
