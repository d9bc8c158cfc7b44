/*
 * Exercises the settings round trip through the real form. Each test builds a fresh temp folder
 * with one panel, opens the window through Pencere, edits controls and presses buttons, then
 * checks the files on disk or what a restarted window shows. The close test instead runs the test
 * assembly's own entry point in a child process, because closing is expected to end the whole
 * program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MAESTROportal.Tests
{
    public class AyarTestleri
    {
        static string PanelliKlasor(int port)
        {
            // The port argument becomes the HTTP broadcast port in the settings file. The panel's
            // database port is a second, separate free local port.
            return Pencere.KlasorHazirla(port, "",
                "FABRIKA", Pencere.PanelXml("MYSQL", "127.0.0.1", Pencere.BosPort().ToString(), "yok", "", "u", "p", "", "Uc Bir:SICAKLIK"));
        }

        // Sakla MAESTROportal.xml'i (web sifresi sifreli) ve kopyasini, loglari yazar; yarida kalan bir
        // saklama (secimsiz kutu) kayitli dosyayi bozmaz; yeniden baslayan program ayarlari ve portalin
        // (noktalama isaretli) sifresini geri okur.
        [Fact]
        public void SaklaYazarYenidenBaslayinceOkunur()
        {
            int port = Pencere.BosPort();
            string klasor = PanelliKlasor(port);
            using (Pencere p = new Pencere(klasor, port))
            {
                p.Calistir(() =>
                {
                    // The password holds a punctuation mark, so the later web login also checks
                    // that the "!" survives saving and URL decoding.
                    p.Al<TextBox>("tb_WebPassword").Text = "gizli!7";
                    p.Al<TextBox>("tb_YenilemeAraligi").Text = "4";
                });
                p.Tikla("bt_Sakla");
                // This first successful save is the reference that the failed save below must
                // leave untouched.
                string kayitli = File.ReadAllText(Path.Combine(klasor, "MAESTROportal.xml"));
                // Clearing the time-range selection makes the next save fail. The test expects the
                // error message and a byte-identical settings file.
                p.Calistir(() => p.Al<ComboBox>("cb_ZamanAraligi").SelectedIndex = -1);
                p.Tikla("bt_Sakla");
                Assert.Equal("Ayarlar Saklanamadı!...", p.Calistir(() => p.Al<TextBox>("tb_Message").Text));
                Assert.Equal(kayitli, File.ReadAllText(Path.Combine(klasor, "MAESTROportal.xml")));
            }
            string xml = File.ReadAllText(Path.Combine(klasor, "MAESTROportal.xml"));
            Assert.Contains("<YenilemeZamani>4</YenilemeZamani>", xml);
            Assert.DoesNotContain("gizli!7", xml);
            // The backup copy is expected to equal the main file exactly.
            Assert.Equal(xml, File.ReadAllText(Path.Combine(klasor, "MAESTROportal_BU.xml")));
            Assert.True(File.Exists(Path.Combine(klasor, "MAESTROportal.log")));
            Assert.True(File.Exists(Path.Combine(klasor, "BlockList.log")));

            // This window uses the same folder and port as before, so it stands for the program
            // after a restart.
            using (Pencere p = new Pencere(klasor, port))
            {
                Assert.Equal("4", p.Calistir(() => p.Al<TextBox>("tb_YenilemeAraligi").Text));
                p.Tikla("bt_Baslat");
                Assert.Contains("Hatal&#305; &#350;ifre", p.Istek("/index.htm", "grs=admin"));
                // %21 is the URL encoding of "!", so this posts the saved password, and the reply
                // is expected to contain LIST;1.
                Assert.Contains("LIST;1", p.Istek("/index.htm", "grs=gizli%217"));
            }
        }

        // Kapat ayarlari saklar ve programdan cikar (ayri bir surecte).
        [Fact]
        public void KapatSaklayipCikar()
        {
            string klasor = PanelliKlasor(Pencere.BosPort());
            // CodeBase is a URI, so it is turned into a local path first. Both arguments are
            // quoted in case the temp path holds spaces.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + new System.Uri(typeof(Pencere).Assembly.CodeBase).LocalPath + "\" \"" + klasor + "\" 9191");
            psi.UseShellExecute = false;
            Process alt = Process.Start(psi);
            Assert.True(alt.WaitForExit(60000));
            // Exit code 0 is required, so the close button must end the process itself before Main
            // reaches its return of 1.
            Assert.Equal(0, alt.ExitCode);
            Assert.Contains("<BroadcastPort>9191</BroadcastPort>", File.ReadAllText(Path.Combine(klasor, "MAESTROportal.xml")));
        }

        // IP listesi makinenin adresleri (WMI; Mono'da stubs/System.Management), ayarlardaki 127.0.0.1
        // secili, maskesiyle; yayindaki IP ve yayin adresi secilen IP'yi ve portu izler, Sakla secilen IP'yi yazar.
        [Fact]
        public void AgAyarlariVeYayinAdresi()
        {
            int port = Pencere.BosPort();
            string klasor = PanelliKlasor(port);
            using (Pencere p = new Pencere(klasor, port))
            {
                p.Calistir(() =>
                {
                    Assert.Contains("127.0.0.1", p.Al<ComboBox>("tb_IP").Items.Cast<string>());
                    Assert.Equal("127.0.0.1", p.Al<ComboBox>("tb_IP").SelectedItem);
                    Assert.Equal("255.0.0.0", p.Al<TextBox>("tb_AgMaskesi").Text);
                    Assert.Equal("127.0.0.1", p.Al<TextBox>("tb_YayindaOlanIP").Text);
                    // The mirrored port and address are read within the same UI call, so they must
                    // update synchronously when the port text changes.
                    p.Al<TextBox>("tb_HTTPPort").Text = "8123";
                    Assert.Equal("8123", p.Al<TextBox>("tb_YayindaOlanPORT").Text);
                    Assert.Equal("http://127.0.0.1:8123", p.Al<TextBox>("lb_YayinHTTPAdresi").Text);
                });
                p.Tikla("bt_Sakla");
            }
            Assert.Contains("<SelectedIP>127.0.0.1</SelectedIP>", File.ReadAllText(Path.Combine(klasor, "MAESTROportal.xml")));
        }
    }
}
