/*
 * Checks what the form shows right after opening: settings, the panel list, the selected panel's
 * values, the access log and the block list. It then checks that a missing settings file gives an
 * empty panel list.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MAESTROportal.Tests
{
    public class BaslangicTestleri
    {
        // Pencere MAESTROportal.xml'in ayarlari, panel listesi, secili panelin verileri,
        // erisim logu ve blok listesiyle acilir; MAESTROportal.xml yoksa (ilk calisma) bos panel listesiyle acilir.
        [Fact]
        public void PencereAyarlarPanelVerilerVeLoglarlaAcilir()
        {
            int port = Pencere.BosPort();
            // FABRIKA gets a data file with three values whose IDs run from 1 to 3. YEDEK is
            // listed but has no file.
            string klasor = Pencere.KlasorHazirla(port, "",
                "FABRIKA", Pencere.PanelXml("MYSQL", "127.0.0.1", "3306", "yok", "", "u", "p", "", "Uc Bir:SICAKLIK,BASINC", "Uc Iki:AKIM"),
                "YEDEK", null);
            // Log lines are semicolon-separated and written as UTF-16, the encoding the form is
            // expected to read.
            File.WriteAllText(Path.Combine(klasor, "MAESTROportal.log"), "10.0.0.5;3;01.12.2026 10:00:00;1\n", Encoding.Unicode);
            File.WriteAllText(Path.Combine(klasor, "BlockList.log"), "10.0.0.9\n", Encoding.Unicode);
            using (Pencere p = new Pencere(klasor, port))
            {
                p.Calistir(() =>
                {
                    Assert.Equal(port.ToString(), p.Al<TextBox>("tb_HTTPPort").Text);
                    Assert.Equal("1", p.Al<TextBox>("tb_YenilemeAraligi").Text);
                    Assert.Equal("FABRIKA", p.Al<ComboBox>("cb_Panel").SelectedItem);
                    Assert.Equal("YEDEK", p.Al<DataGridView>("dgv_PanelListesi").Rows[1].Cells[0].Value);
                    DataGridView veriler = p.Al<DataGridView>("dgv_VeriView");
                    // Three rows are expected: SICAKLIK and BASINC from the first endpoint, and
                    // AKIM from the second.
                    Assert.Equal(3, veriler.RowCount);
                    // The "2" and "3" match the second endpoint and AKIM's running ID of 3 from
                    // PanelXml.
                    Assert.Equal("2", veriler.Rows[2].Cells[0].Value);
                    Assert.Equal("3", veriler.Rows[2].Cells[1].Value);
                    Assert.Equal("AKIM", veriler.Rows[2].Cells[2].Value);
                    Assert.Equal("MYSQL", p.Al<ComboBox>("cb_db1").SelectedItem);
                    Assert.Equal("10.0.0.5", p.Al<DataGridView>("dgv_LOG").Rows[0].Cells[0].Value);
                    Assert.Equal("1", p.Al<DataGridView>("dgv_LOG").Rows[0].Cells[3].Value);
                    Assert.Equal("10.0.0.9", p.Al<DataGridView>("dgv_BlockList").Rows[0].Cells[0].Value);
                });
            }
            // Without the settings file, the next start behaves as a first run.
            File.Delete(Path.Combine(klasor, "MAESTROportal.xml"));
            using (Pencere p = new Pencere(klasor, port))
            {
                Assert.Equal(0, p.Calistir(() => p.Al<DataGridView>("dgv_PanelListesi").RowCount));
            }
        }
    }
}
