/*
 * Tests the built-in web portal over HTTP. YayindakiPencere opens a window with a FABRIKA panel of
 * two endpoints and presses Start. Each test then posts form fields with Istek and checks the
 * returned HTML, sometimes alongside the log and block-list grids. Login, wrong-password counting
 * and blocking, value pages, digit images and status reports are covered.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MAESTROportal.Tests
{
    public class PortalTestleri
    {
        static Pencere YayindakiPencere(string ekAyar = "")
        {
            int port = Pencere.BosPort();
            // The panel is MYSQL with a second free port from BosPort and database yok; each
            // endpoint definition lists its tags after the colon.
            string klasor = Pencere.KlasorHazirla(port, ekAyar,
                "FABRIKA", Pencere.PanelXml("MYSQL", "127.0.0.1", Pencere.BosPort().ToString(), "yok", "", "u", "p", "", "Uc Bir:SICAKLIK,BASINC", "Uc Iki:AKIM"));
            Pencere p = new Pencere(klasor, port);
            p.Tikla("bt_Baslat");
            return p;
        }

        // GET / giris sayfasi; dogru sifre uclari listeler; yanlis sifre "Hatali Sifre" der ve
        // erisim logunda sayilir; altinci yanlistan sonra adres engellenir.
        [Fact]
        public void GirisSifreVeEngelleme()
        {
            using (Pencere p = YayindakiPencere())
            {
                string giris = p.Istek("/");
                Assert.Contains("Oturum A&#231;", giris);
                Assert.Contains("name=\"grs\"", giris);
                // grs carries the password; admin gets through to the endpoint list, where each
                // endpoint is a LIST;n button.
                string liste = p.Istek("/index.htm", "grs=admin");
                Assert.Contains("name=\"LIST;1\" value=\"Uc Bir\"", liste);
                Assert.Contains("name=\"LIST;2\" value=\"Uc Iki\"", liste);

                // Each of five wrong tries must say Hatalı Şifre and raise the count in column 3
                // of the first log row to i, from 1 up to 5.
                for (int i = 1; i <= 5; i++)
                {
                    Assert.Contains("Hatal&#305; &#350;ifre", p.Istek("/index.htm", "grs=yanlis"));
                    Assert.Equal(i.ToString(), p.Calistir(() => p.Al<DataGridView>("dgv_LOG").Rows[0].Cells[3].Value));
                }
                // The sixth wrong try is refused and the local address lands in the block list;
                // afterwards even the right password is refused.
                Assert.Contains("Engellendi", p.Istek("/index.htm", "grs=yanlis"));
                Assert.Equal("127.0.0.1", p.Calistir(() => p.Al<DataGridView>("dgv_BlockList").Rows[0].Cells[0].Value));
                Assert.Contains("Engellendi", p.Istek("/index.htm", "grs=admin"));
            }
        }

        // /data.htm bir ucun ya da hepsinin (LIST;0) degerlerini, kendini yenileyerek gosterir;
        // rakam rengi secilince degerler rakam resimleriyle gelir.
        [Fact]
        public void DegerTablosuBirUcHepsiVeRakamlar()
        {
            using (Pencere p = YayindakiPencere())
            {
                // Form fields are URL-encoded: %3B is ';' and '+' a space, so this posts LIST;1=Uc
                // Bir.
                string bir = p.Istek("/data.htm", "grs=admin&LIST%3B1=Uc+Bir");
                Assert.Contains("value=\"SICAKLIK\" name=\"GRAPH;1;1\"", bir);
                Assert.Contains("value=\"BASINC\" name=\"GRAPH;1;2\"", bir);
                Assert.Contains("2.5</font>", bir);
                Assert.DoesNotContain("AKIM\" name", bir);
                Assert.Contains("setTimeout('document.graph.submit()',1000)", bir);
                // %C4%B0 is the UTF-8 for İ, making the value HEPSİ; LIST;0 asks for every
                // endpoint.
                string hepsi = p.Istek("/data.htm", "grs=admin&LIST%3B0=HEPS%C4%B0");
                Assert.Contains("value=\"AKIM\" name=\"GRAPH;2;1\"", hepsi);
                Assert.Contains("3.5</font>", hepsi);

                // The broadcast is stopped around the colour change and started again before the
                // next request.
                p.Tikla("bt_Durdur");
                p.Calistir(() => p.Al<ComboBox>("cb_DijiNums").SelectedItem = "mavi");
                p.Tikla("bt_Baslat");
                string rakamli = p.Istek("/data.htm", "grs=admin&LIST%3B2=Uc+Iki");
                // With mavi, each character of 3.5 becomes a b-prefixed image, and the dot becomes
                // bDOT.
                Assert.Contains("<img src=\"IMAGES/DIGITS/b3.gif\" alt=\"3\" /><img src=\"IMAGES/DIGITS/bDOT.gif\" alt=\".\" /><img src=\"IMAGES/DIGITS/b5.gif\" alt=\"5\" />", rakamli);
            }
        }

        // LIST;-1 MAESTROfcmaster ve MAESTROlogger durum raporlarini gosterir, yoksa eksik der.
        [Fact]
        public void DurumRaporlari()
        {
            using (Pencere p = YayindakiPencere())
            {
                string rapor = p.Istek("/data.htm", "grs=admin&LIST%3B-1=MAESTRO+Status+Report");
                Assert.Contains("FCMASTER Raporu Mevcut De&#287;il", rapor);
                Assert.Contains("LOGGER Raporu Mevcut De&#287;il", rapor);
            }
            // The report files are looked up at these fixed paths; the second window opens only
            // after they exist.
            Directory.CreateDirectory("/Program Files/ZallaVio/MAESTROfcmaster");
            Directory.CreateDirectory("/Program Files/ZallaVio/MAESTROlogger");
            try
            {
                File.WriteAllText("/Program Files/ZallaVio/MAESTROfcmaster/fcmasterstatusreport.txt", "FC CALISIYOR*****KANAL 4");
                File.WriteAllText("/Program Files/ZallaVio/MAESTROlogger/loggerstatusreport.txt", "LOGGER KAYITTA");
                using (Pencere p = YayindakiPencere())
                {
                    string rapor = p.Istek("/data.htm", "grs=admin&LIST%3B-1=MAESTRO+Status+Report");
                    // The ***** run in the report text comes out as a line break.
                    Assert.Contains("FC CALISIYOR<br>KANAL 4", rapor);
                    Assert.Contains("LOGGER KAYITTA", rapor);
                }
            }
            finally
            {
                Pencere.ProgramFilesSil();
            }
        }
    }
}
