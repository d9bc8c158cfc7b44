/*
 * Drives the log and block-list tabs: deleting rows, clearing, archiving lines beyond the log
 * limit, and adding and removing blocked addresses. Each of these steps goes through the form's
 * confirmation boxes.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MAESTROportal.Tests
{
    public class LogTestleri
    {
        static int Satir(Pencere p, string tablo)
        {
            return p.Calistir(() => p.Al<DataGridView>(tablo).RowCount);
        }

        // Secili log satirini ve butun logu iki onayla siler; Logu Sakla "En Cok Log"u asan satirlari
        // MAESTROportal_<yil>.arc'a tasir; bloklu adres eklenir ve silinir.
        [Fact]
        public void LogSilTemizleSaklaVeBlokListesi()
        {
            int port = Pencere.BosPort();
            string klasor = Pencere.KlasorHazirla(port, "", "ANA", null);
            File.WriteAllText(Path.Combine(klasor, "MAESTROportal.log"),
                "10.0.0.1;1;01.12.2026 10:00:00;0\n10.0.0.2;2;01.12.2026 11:00:00;0\n10.0.0.3;3;01.12.2026 12:00:00;1\n10.0.0.4;4;01.12.2026 13:00:00;0\n", Encoding.Unicode);
            using (Pencere p = new Pencere(klasor, port))
            {
                p.Sec("dgv_LOG", 1);
                // Answering No on the second box cancels the deletion, so all four rows stay.
                p.TiklaVeYanitla("bt_Sil", "Yes", "No");
                Assert.Equal(4, Satir(p, "dgv_LOG"));
                p.TiklaVeYanitla("bt_Sil", "Yes", "Yes");
                Assert.Equal(3, Satir(p, "dgv_LOG"));
                Assert.Equal("10.0.0.3", p.Calistir(() => p.Al<DataGridView>("dgv_LOG").Rows[1].Cells[0].Value));

                p.Calistir(() => p.Al<TextBox>("tb_MaxLogNumber").Text = "1");
                p.Tikla("bt_LOGSAKLA");
                Assert.Equal(1, Satir(p, "dgv_LOG"));
                Assert.Equal(new[] { "10.0.0.1;1;01.12.2026 10:00:00;0" }, File.ReadAllLines(Path.Combine(klasor, "MAESTROportal.log")));
                Assert.Equal(new[] { "10.0.0.4;4;01.12.2026 13:00:00;0", "10.0.0.3;3;01.12.2026 12:00:00;1" },
                    File.ReadAllLines(Path.Combine(klasor, "MAESTROportal_" + DateTime.Now.Year + ".arc")));

                p.TiklaVeYanitla("bt_Temizle", "Yes", "Yes");
                Assert.Equal(0, Satir(p, "dgv_LOG"));

                // No block-list file exists in this folder, so two clicks give rows 0 and 1. The
                // second row is expected to hold 00.00.00.00.
                p.Tikla("button2");
                p.Tikla("button2");
                Assert.Equal("00.00.00.00", p.Calistir(() => p.Al<DataGridView>("dgv_BlockList").Rows[1].Cells[0].Value));
                p.Sec("dgv_BlockList", 1);
                // Two Yes answers are needed before the selected address is removed.
                p.TiklaVeYanitla("button1", "Yes", "Yes");
                Assert.Equal(1, Satir(p, "dgv_BlockList"));
            }
        }
    }
}
