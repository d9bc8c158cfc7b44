/*
 * Covers the panel list: adding, renaming by cell edit, duplicate names, deleting with
 * confirmations, loading panels from the data folder or the logger file, automatic names, and a
 * panel whose data file is missing. Panels are built with PanelXml, so every value's ID and first
 * value are known in advance. Results are read back from the grid, the combo box and the files on
 * disk.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MAESTROportal.Tests
{
    public class PanelTestleri
    {
        static string Panel(params string[] uclar)
        {
            // Only the endpoints vary; every other database setting is fixed.
            return Pencere.PanelXml("MYSQL", "127.0.0.1", "1", "yok", "", "u", "p", "", uclar);
        }

        static string[] Paneller(Pencere p)
        {
            // The grid is read on the UI thread and returned as plain names, so whole lists can be
            // compared.
            return p.Calistir(() =>
            {
                DataGridView g = p.Al<DataGridView>("dgv_PanelListesi");
                string[] adlar = new string[g.RowCount];
                for (int i = 0; i < g.RowCount; i++)
                {
                    adlar[i] = g.Rows[i].Cells[0].Value.ToString();
                }
                return adlar;
            });
        }

        // Ekle "yeniPANEL" ekler; hucre duzenlemesi paneli ve PANELDATA dosyasini yeniden adlandirir,
        // kullanilan bir ad "2" alir; cb_Panel'den secilen panel yuklenir.
        [Fact]
        public void EkleYenidenAdlandirVeSec()
        {
            int port = Pencere.BosPort();
            string klasor = Pencere.KlasorHazirla(port, "", "ANA", Panel("Uc Bir:SICAKLIK"), "BAKIM", Panel("Uc Bir:AKIM,GERILIM"));
            using (Pencere p = new Pencere(klasor, port))
            {
                // The new panel is expected to take the default name and also appear in cb_Panel.
                p.Tikla("bt_PanelEkle");
                Assert.Equal(new[] { "ANA", "BAKIM", "yeniPANEL" }, Paneller(p));
                Assert.Equal(3, p.Calistir(() => p.Al<ComboBox>("cb_Panel").Items.Count));

                // Renaming BAKIM is expected to rename its data file and its entry in the settings
                // file at the same time.
                p.Sec("dgv_PanelListesi", 1, "URETIM");
                Assert.True(File.Exists(Path.Combine(klasor, "PANELDATA", "URETIM.xml")));
                Assert.False(File.Exists(Path.Combine(klasor, "PANELDATA", "BAKIM.xml")));
                Assert.Contains("<PanelName>URETIM</PanelName>", File.ReadAllText(Path.Combine(klasor, "MAESTROportal.xml")));
                // URETIM is now taken, so the same name given to row 2 comes back as URETIM2.
                p.Sec("dgv_PanelListesi", 2, "URETIM");
                Assert.Equal(new[] { "ANA", "URETIM", "URETIM2" }, Paneller(p));

                p.Calistir(() => p.Al<ComboBox>("cb_Panel").SelectedItem = "URETIM");
                // BAKIM's data had AKIM (ID 1, value 1.5) and GERILIM (ID 2, value 2.5), so row 1
                // of the renamed panel shows GERILIM and 2.5.
                Assert.Equal(new object[] { "GERILIM", "2.5" }, p.Calistir(() => new object[] { p.Al<DataGridView>("dgv_VeriView").Rows[1].Cells[2].Value, p.Al<DataGridView>("dgv_VeriView").Rows[1].Cells[3].Value }));
            }
        }

        // Adi degismeden biten duzenleme PANELDATA dosyasini silmez; buyuk harfle yazilmamis baska bir
        // panelin adi da "2" alir, o panelin dosyasi yerinde kalir.
        [Fact]
        public void AdiDegismeyenDuzenlemeDosyayiKorur()
        {
            int port = Pencere.BosPort();
            string klasor = Pencere.KlasorHazirla(port, "", "KAZAN", Panel("Uc Bir:SICAKLIK"), "Pompa", Panel("Uc Bir:DEBI"));
            using (Pencere p = new Pencere(klasor, port))
            {
                // Ending an edit with an unchanged name must not delete KAZAN.xml.
                p.Sec("dgv_PanelListesi", 0, "KAZAN");
                Assert.True(File.Exists(Path.Combine(klasor, "PANELDATA", "KAZAN.xml")));
                p.Sec("dgv_PanelListesi", 0, "Pompa");
                // Pompa is already in use, so row 0 becomes Pompa2. KAZAN's data, which holds
                // SICAKLIK, moves to Pompa2.xml, while Pompa.xml keeps DEBI.
                Assert.Equal(new[] { "Pompa2", "Pompa" }, Paneller(p));
                Assert.Contains("DEBI", File.ReadAllText(Path.Combine(klasor, "PANELDATA", "Pompa.xml")));
                Assert.Contains("SICAKLIK", File.ReadAllText(Path.Combine(klasor, "PANELDATA", "Pompa2.xml")));
            }
        }

        // Eklenip ALFA adini alan panel MAESTROportal.xml'de KAZAN'dan sonra gelir; yeniden baslayan
        // program secili KAZAN'i acar, baslik ve cb_Panel onu gosterir; cb_Panel'den secilen ALFA yuklenir.
        [Fact]
        public void YenidenBaslayincaSeciliPanelAcilir()
        {
            int port = Pencere.BosPort();
            string klasor = Pencere.KlasorHazirla(port, "", "KAZAN", Panel("Uc Bir:SICAKLIK"));
            using (Pencere p = new Pencere(klasor, port))
            {
                p.Tikla("bt_PanelEkle");
                p.Sec("dgv_PanelListesi", 1, "ALFA");
                // Saving stores the panel list, with ALFA in second place.
                p.Tikla("bt_Sakla");
            }
            // The new panel gets a data file only now, so after the restart ALFA has a single
            // value, NEM.
            File.WriteAllText(Path.Combine(klasor, "PANELDATA", "ALFA.xml"), Panel("Uc Bir:NEM"));
            using (Pencere p = new Pencere(klasor, port))
            {
                // The title, the combo text and the first value are all read in one UI call.
                Assert.Equal(new object[] { "KAZAN MAESTRO portal", "KAZAN", "SICAKLIK" }, p.Calistir(() => new object[] { p.Form.Text, p.Al<ComboBox>("cb_Panel").Text, p.Al<DataGridView>("dgv_VeriView").Rows[0].Cells[2].Value }));
                p.Calistir(() => p.Al<ComboBox>("cb_Panel").SelectedItem = "ALFA");
                Assert.Equal("NEM", p.Calistir(() => p.Al<DataGridView>("dgv_VeriView").Rows[0].Cells[2].Value));
            }
        }

        // Sil iki onaydan sonra siler, sonuncu paneli silmez; Otomatik Yukle PANELDATA dosyalarini listeler.
        [Fact]
        public void SilVeOtomatikYukle()
        {
            int port = Pencere.BosPort();
            string klasor = Pencere.KlasorHazirla(port, "", "ANA", Panel("Uc Bir:SICAKLIK"), "YEDEK", null);
            using (Pencere p = new Pencere(klasor, port))
            {
                p.Sec("dgv_PanelListesi", 1);
                // Answering No on the second box keeps YEDEK.
                p.TiklaVeYanitla("bt_PanelSil", "Yes", "No");
                Assert.Equal(new[] { "ANA", "YEDEK" }, Paneller(p));
                p.TiklaVeYanitla("bt_PanelSil", "Yes", "Yes");
                Assert.Equal(new[] { "ANA" }, Paneller(p));

                p.Sec("dgv_PanelListesi", 0);
                // With one panel left, the button shows a single OK box; its text is returned and
                // checked.
                Assert.StartsWith("En Az 1 Panel", p.TiklaVeYanitla("bt_PanelSil", "OK")[0]);
                Assert.Equal(new[] { "ANA" }, Paneller(p));

                File.WriteAllText(Path.Combine(klasor, "PANELDATA", "DIS.xml"), Panel("Uc Bir:NEM"));
                p.TiklaVeYanitla("bt_PanelOto", "Yes", "Yes");
                // Bekle polls for up to 30 seconds until two panels are listed.
                p.Bekle(() => Paneller(p).Length == 2);
                Assert.Equal(new[] { "ANA", "DIS" }, Paneller(p));
                Assert.Contains("<PanelName>DIS</PanelName>", File.ReadAllText(Path.Combine(klasor, "MAESTROportal.xml")));
            }
        }

        // Aktar, sabit diskteki Program Files\ZallaVio\MAESTROlogger\MAESTROlogger.xml'i ilk ucunun
        // adiyla (Turkce harfler sadelesmis, buyuk harf) bir panel olarak alir.
        [Fact]
        public void AktarLoggerDosyasiniPanelYapar()
        {
            // The folder sits at the root of the file system. ProgramFilesSil in finally removes
            // it even if an assertion fails.
            string loggerKlasoru = "/Program Files/ZallaVio/MAESTROlogger";
            Directory.CreateDirectory(loggerKlasoru);
            try
            {
                // The first endpoint's first word, with its Turkish letters simplified and
                // uppercased, gives the panel name CAG.
                File.WriteAllText(Path.Combine(loggerKlasoru, "MAESTROlogger.xml"), Panel("Çağ Hattı:DEBI", "Yan:SEVIYE"));
                int port = Pencere.BosPort();
                string klasor = Pencere.KlasorHazirla(port, "", "ANA", Panel("Uc Bir:SICAKLIK"));
                using (Pencere p = new Pencere(klasor, port))
                {
                    p.Tikla("bt_Aktar");
                    Assert.True(File.Exists(Path.Combine(klasor, "PANELDATA", "CAG.xml")));
                    Assert.Equal(new[] { "ANA", "CAG" }, Paneller(p));
                    Assert.Contains("<PanelName>CAG</PanelName>", File.ReadAllText(Path.Combine(klasor, "MAESTROportal.xml")));
                    p.Calistir(() => p.Al<ComboBox>("cb_Panel").SelectedItem = "CAG");
                    Assert.Equal("DEBI", p.Calistir(() => p.Al<DataGridView>("dgv_VeriView").Rows[0].Cells[2].Value));
                }
            }
            finally
            {
                Pencere.ProgramFilesSil();
            }
        }

        // MAKEAUTONAME: ilk kelime, Turkce harfler sadelesir, buyuk harf; kullanilan ada "2" eklenir.
        // LOADNEWPANEL: dosyasi olmayan panel hata mesajiyla kalir, kirmizi gosterilir.
        [Fact]
        public void OtomatikAdVeEksikPanelDosyasi()
        {
            int port = Pencere.BosPort();
            string klasor = Pencere.KlasorHazirla(port, "", "ANA", Panel("Uc Bir:SICAKLIK"), "SUOG", null);
            using (Pencere p = new Pencere(klasor, port))
            {
                // "Çöp Ölçer" gives COP from its first word. "Şüöğ hat" gives SUOG, which already
                // exists, so the result is SUOG2.
                Assert.Equal("COP", p.Cagir("MAKEAUTONAME", "Çöp Ölçer"));
                Assert.Equal("SUOG2", p.Cagir("MAKEAUTONAME", "Şüöğ hat"));
                // SUOG has no data file, so its row is expected to be red, and selecting it shows
                // the load error.
                Assert.Equal(System.Drawing.Color.Red, p.Calistir(() => p.Al<DataGridView>("dgv_PanelListesi").Rows[1].Cells[0].Style.BackColor));
                p.Calistir(() => p.Al<ComboBox>("cb_Panel").SelectedItem = "SUOG");
                Assert.Equal("SUOG Verileri Yükleme Hatası...", p.Calistir(() => p.Al<TextBox>("tb_Message").Text));
            }
        }
    }
}
