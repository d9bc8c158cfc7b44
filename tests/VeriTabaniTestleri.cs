using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using MySql.Data.MySqlClient;
using Xunit;

namespace MAESTROportal.Tests
{
    // Canli ve arsiv veri tabaniyla isler: testler kendi veri tabanlarini, tablolarini ve satirlarini kurar,
    // pencereyi kullanici gibi calistirir, sonunda veri tabanlarini siler.
    public class VeriTabaniTestleri
    {
        /// <summary>
        /// This connection string names no database; MariaDb appends Database= when a name is
        /// given.
        /// </summary>
        private const string MARIADB = "Server=127.0.0.1;Port=3306;Uid=maestro;Pwd=maestro;";
        /// <summary>
        /// These are URL-encoded second-chart fields: %3B is ';', so TEK sends 0;0;BOS and CIFT
        /// sends 1;2;1_BASINC. The single-value chart is checked for green only, the two-value
        /// chart also for red.
        /// </summary>
        private const string TEK = "0%3B0%3BBOS";
        private const string CIFT = "1%3B2%3B1_BASINC";

        // MYSQL paneliyle Baslat lambayi yakar, canli degerleri Veriler tablosuna getirir, ayarlari kilitler
        // ve portali acar; Durdur portu birakir, MSTRGUID resimlerini siler, ayarlari acar.
        [Fact]
        public void MysqlYayiniBaslarVeDurdurHepsiniKapatir()
        {
            // Each test gets its own randomly named database, dropped in finally even when an
            // assertion fails.
            string db = MariaDbKur(false);
            try
            {
                using (Pencere p = Ac("MYSQL", "127.0.0.1", "3306", db, "", "maestro", "maestro", ""))
                {
                    string resimler = Path.Combine(p.Klasor, "ROOT", "IMAGES");
                    // One MSTRGUID_ file and one other file are written, so the test can check
                    // that stopping deletes only the MSTRGUID_ ones.
                    File.WriteAllText(Path.Combine(resimler, "MSTRGUID_eski.jpg"), "x");
                    File.WriteAllText(Path.Combine(resimler, "logo.jpg"), "x");
                    Baslat(p);
                    p.Calistir(() =>
                    {
                        Assert.False(p.Al<GroupBox>("gb_WEBSunucuAyarlari").Enabled);
                        Assert.False(p.Al<ComboBox>("cb_Panel").Enabled);
                        Assert.False(p.Al<Button>("bt_Baslat").Enabled);
                    });
                    Assert.Contains("action=\"index.htm\"", p.Istek("/"));

                    p.Tikla("bt_Durdur");
                    // The test polls Acik until the web port stops accepting connections.
                    p.Bekle(() => !Acik(p.Port));
                    Assert.False(File.Exists(Path.Combine(resimler, "MSTRGUID_eski.jpg")));
                    Assert.True(File.Exists(Path.Combine(resimler, "logo.jpg")));
                    p.Calistir(() =>
                    {
                        Assert.Equal(Color.LightGray, p.Al<Button>("pn_db1").BackColor);
                        Assert.True(p.Al<GroupBox>("gb_WEBSunucuAyarlari").Enabled);
                        Assert.True(p.Al<ComboBox>("cb_Panel").Enabled);
                        Assert.True(p.Al<Button>("bt_Baslat").Enabled);
                    });
                }
            }
            finally
            {
                MariaDbSil(db);
            }
        }

        // Baslat hata yolu: veri tabanina baglanilamazsa (yanlis sifre) Baslat lambayi kirmizi yakar.
        [Fact]
        public void MysqlBaglantisiKurulamazsaLambaKirmiziYanar()
        {
            string db = MariaDbKur(false);
            try
            {
                // The password yanlis does not match the maestro user, so opening the database
                // fails.
                using (Pencere p = Ac("MYSQL", "127.0.0.1", "3306", db, "", "maestro", "yanlis", ""))
                {
                    // Only the button is clicked here, not the Baslat helper, because that helper
                    // waits for green.
                    p.Tikla("bt_Baslat");
                    p.Bekle(() => p.Calistir(() => p.Al<Button>("pn_db1").BackColor) == Color.Red);
                }
            }
            finally
            {
                MariaDbSil(db);
            }
        }

        // MYSQL arsivinden tek degerli grafik (yesil egri) ve iki degerli grafik (yesil ve kirmizi egri)
        // ROOT/IMAGES altina JPEG olarak yazilir ve sayfada gosterilir.
        [Fact]
        public void MysqlArsivindenTekVeIkiDegerliGrafikCizer()
        {
            string db = MariaDbKur(false);
            try
            {
                using (Pencere p = Ac("MYSQL", "127.0.0.1", "3306", db, "", "maestro", "maestro", ""))
                {
                    Baslat(p);
                    using (Bitmap tek = Grafik(p, TEK))
                    {
                        Assert.True(Say(tek, Yesil) > 50, "tek grafikte yesil egri yok");
                    }
                    using (Bitmap cift = Grafik(p, CIFT))
                    {
                        Assert.True(Say(cift, Yesil) > 50, "cift grafikte yesil egri yok");
                        Assert.True(Say(cift, Kirmizi) > 50, "cift grafikte kirmizi egri yok");
                    }
                }
            }
            finally
            {
                MariaDbSil(db);
            }
        }

        // Baska bir ucun ikinci verisi (2_AKIM) kendi ucunun arsiv tablosundan okunur: kirmizi egri
        // AKIM'in yukselen degerlerini cizer, SICAKLIK'in dusen degerlerini degil.
        [Fact]
        public void IkinciVeriBaskaUcunTablosundanCizilir()
        {
            string db = MariaDbKur(false);
            try
            {
                // UC2 gets its own archive table for today, with only a DEGER1 column.
                List<string> k = new List<string> { "CREATE TABLE UC2_" + DateTime.Now.ToString("ddMMyyyy") + " (DEGER1 DOUBLE PRECISION, TARIH DATETIME)" };
                for (int i = 8; i >= 1; i--)
                {
                    // i runs from 8 down to 1, so rows go from 320 s to 40 s ago with DEGER1 = 50
                    // - 5i: 10, 15, ... 45, rising over time. SICAKLIK in UC1 instead falls from
                    // 40 to 5.
                    k.Add(string.Format(CultureInfo.InvariantCulture, "INSERT INTO UC2_{0:ddMMyyyy} (DEGER1, TARIH) VALUES ({1}, '{0:yyyy-MM-dd HH:mm:ss}')", DateTime.Now.AddSeconds(-40 * i), 50 - i * 5));
                }
                MariaDb(db, k.ToArray());
                using (Pencere p = Ac("MYSQL", "127.0.0.1", "3306", db, "", "maestro", "maestro", ""))
                {
                    Baslat(p);
                    // This selects 2_AKIM as the second value of the chart.
                    using (Bitmap cift = Grafik(p, "2%3B1%3B2_AKIM"))
                    {
                        int[] uclar = KirmiziUclar(cift);
                        // Image y grows downward, so a rising curve ends higher: a left end at y
                        // 200 and a right end at y 150 pass, since 200 > 170.
                        Assert.True(uclar[0] > uclar[1] + 20, "kirmizi egri yukselmiyor: " + uclar[0] + " -> " + uclar[1]);
                    }
                }
            }
            finally
            {
                MariaDbSil(db);
            }
        }

        // FIREBIRD: canli degerler LOGBASE\FDB\<db>.FDB'den, grafik LOGBASE\FDB\yyyy\MM\dd\<db>_ddMMyyyy.FDB'den
        // gelir (sunucu ters bolu isaretlerini dosya adinin parcasi sayar).
        [Fact]
        public void FirebirdPaneliCanliDegerleriVeArsivGrafiginiVerir()
        {
            // A random name keeps repeated or parallel runs from sharing a file.
            string logbase = "/tmp/maestrofb" + Guid.NewGuid().ToString("N");
            string canli = logbase + "\\FDB\\CANLIDB.FDB";
            // In a .NET date format \\ is an escaped backslash, so the day parts are joined by
            // single backslashes, giving the yyyy\MM\dd part of the archive path.
            string arsiv = logbase + "\\FDB\\" + DateTime.Now.ToString("yyyy\\\\MM\\\\dd") + "\\CANLIDB_" + DateTime.Now.ToString("ddMMyyyy") + ".FDB";
            try
            {
                Firebird(canli, Tablolar("TIMESTAMP"));
                Firebird(arsiv, Tablolar("TIMESTAMP"));
                using (Pencere p = Ac("FIREBIRD", "localhost", "3050", "CANLIDB", "", "SYSDBA", "masterkey", logbase))
                {
                    Baslat(p);
                    using (Bitmap tek = Grafik(p, TEK))
                    {
                        Assert.True(Say(tek, Yesil) > 50, "Firebird arsivinden egri cizilmedi");
                    }
                }
            }
            finally
            {
                FirebirdSil(canli, arsiv);
            }
        }

        // ORACLE (MariaDB'ye aktaran yedek istemciyle): canli degerler ve arsiv satirlarindan grafik.
        [Fact]
        public void OraclePaneliCanliDegerleriVeArsivGrafiginiVerir()
        {
            string db = MariaDbKur(true);
            try
            {
                // The ORACLE panel gets an empty database name and the MariaDB database as its SID
                // field.
                using (Pencere p = Ac("ORACLE", "127.0.0.1", "3306", "", db, "maestro", "maestro", ""))
                {
                    Baslat(p);
                    using (Bitmap cift = Grafik(p, CIFT))
                    {
                        Assert.True(Say(cift, Yesil) > 50, "Oracle arsivinden yesil egri cizilmedi");
                        Assert.True(Say(cift, Kirmizi) > 50, "Oracle arsivinden kirmizi egri cizilmedi");
                    }
                }
            }
            finally
            {
                MariaDbSil(db);
            }
        }

        // Trend grafiginin dayandigi kurallar, uc yoneticide: FindDateTimeFormat bu sunucularda ne donduruyorsa o
        // (MariaDB dd.MM.yyyy'yi reddeder, yyyy.MM.dd'yi alir: 2; Firebird dd.MM.yyyy'yi alir: 1),
        // RETURNSingleData o bicimle son on dakikanin satirlarini okur, EXCMODE true ilk satiri atar
        // (GraphMaker gece yarisini asan aralikta dunku tabloyu boyle okur); okunamayan bir tarih hata verir, yonetici
        // kilitli kalmaz.
        [Fact]
        public void YoneticilerTarihBiciminiBulurVeEXCMODEIlkSatiriAtar()
        {
            // The range runs from ten minutes ago to one minute ahead, so all eight rows, written
            // 320 to 40 seconds ago, fall inside it.
            string alt = DateTime.Now.AddMinutes(-10).ToString(), ust = DateTime.Now.AddMinutes(1).ToString();
            string tablo = BugunTablosu(), my = MariaDbKur(false), ora = MariaDbKur(true);
            string fb = "/tmp/maestrofb" + Guid.NewGuid().ToString("N") + ".FDB";
            // Each manager is opened directly, with no window, so the three servers are compared
            // on the same archive table.
            MYSQLManager m = new MYSQLManager(my);
            FIREBIRDManager f = new FIREBIRDManager();
            ORACLEManager o = new ORACLEManager();
            try
            {
                Firebird(fb, Tablolar("TIMESTAMP"));
                m.OpenDatabase("127.0.0.1", "3306", "maestro", "maestro", "5");
                IlkSatirKurali(2, alt, m.FindDateTimeFormat, (a, bicim, exc) => m.RETURNSingleData(a, ust, tablo, 1, bicim, exc));
                f.OpenDatabase("localhost", "3050", fb, "SYSDBA", "masterkey", "5");
                IlkSatirKurali(1, alt, f.FindDateTimeFormat, (a, bicim, exc) => f.RETURNSingleData(a, ust, tablo, 1, bicim, exc));
                o.OpenDatabase("127.0.0.1", "3306", ora, "maestro", "maestro");
                IlkSatirKurali(2, alt, o.FindDateTimeFormat, (a, bicim, exc) => o.RETURNSingleData(a, ust, tablo, 1, bicim, exc));
            }
            finally
            {
                // Only managers that actually opened are closed, so a failure in an earlier
                // OpenDatabase does not cause a second error here.
                if (m.DbManagerState() == "Open")
                {
                    m.DbManagerClose();
                }
                if (f.DbManagerState() == "Open")
                {
                    f.DbManagerClose();
                }
                if (o.DbManagerState() == "Open")
                {
                    o.DbManagerClose();
                }
                MariaDbSil(my);
                MariaDbSil(ora);
                FirebirdSil(fb);
            }
        }

        private static void IlkSatirKurali(int beklenenBicim, string alt, Func<int> bul, Func<string, int, bool, DataSet> oku)
        {
            // The detected format code is checked first and then passed to every read below.
            int bicim = bul();
            Assert.Equal(beklenenBicim, bicim);
            // A lower bound that is no date must throw rather than return an empty set.
            Assert.ThrowsAny<Exception>(() => oku("tarihsiz", bicim, false));
            DataTable hepsi = oku(alt, bicim, false).Tables[0], atilmis = oku(alt, bicim, true).Tables[0];
            Assert.Equal(8, hepsi.Rows.Count);
            Assert.Equal(7, atilmis.Rows.Count);
            // The kept rows start where the full set's second row was, which proves it was the
            // first row that was dropped.
            Assert.Equal(Convert.ToDouble(hepsi.Rows[1][0]), Convert.ToDouble(atilmis.Rows[0][0]));
        }

        private static Pencere Ac(string tip, string host, string port, string db, string sid, string kullanici, string sifre, string logbase)
        {
            // This is a free port for the portal; the database port comes in separately as a
            // string.
            int web = Pencere.BosPort();
            return new Pencere(Pencere.KlasorHazirla(web, "", "FABRIKA",
                Pencere.PanelXml(tip, host, port, db, sid, kullanici, sifre, logbase, "Uc Bir:SICAKLIK,BASINC", "Uc Iki:AKIM")), web);
        }

        // Baslat'a basar; lamba yesil yanar, CANLI tablosunun degerleri Veriler tablosuna gelir, portal cevap verir.
        private static void Baslat(Pencere p)
        {
            p.Tikla("bt_Baslat");
            // LawnGreen is the light's success colour; red would mean the connection failed.
            p.Bekle(() => p.Calistir(() => p.Al<Button>("pn_db1").BackColor) == Color.LawnGreen);
            string[] beklenen = { "111", "222", "333" };
            p.Bekle(() => p.Calistir(() =>
            {
                DataGridView v = p.Al<DataGridView>("dgv_VeriView");
                for (int i = 0; i < beklenen.Length; i++)
                {
                    // Values are compared as strings, so the grid must hold the text 111, not a
                    // number; any mismatch keeps the poll going.
                    if (!beklenen[i].Equals(v.Rows[i].Cells[3].Value))
                    {
                        return false;
                    }
                }
                return true;
            }));
            // The portal port is the last thing waited for, so callers can request pages right
            // away.
            p.Bekle(() => Acik(p.Port));
        }

        private static bool Acik(int port)
        {
            try
            {
                // A completed TCP connect means something is listening; a refusal throws
                // SocketException and counts as closed.
                new TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        // /graph.htm'den grafik ister; sayfanin gosterdigi MSTRGUID resmini ROOT/IMAGES altindan acar.
        private static Bitmap Grafik(Pencere p, string ikinci)
        {
            string sayfa = p.Istek("/graph.htm", "grs=admin&ucno=1&ikinciveriname=&GRAPH%3B1%3B1=SICAKLIK&ikincigrafik=" + ikinci);
            // The page names a JPEG of MSTRGUID_ plus a lowercase hex GUID with dashes; if it is
            // missing, the assertion prints the whole page.
            Match m = Regex.Match(sayfa, "src=\"IMAGES/(MSTRGUID_[0-9a-f-]+\\.jpg)\"");
            Assert.True(m.Success, sayfa);
            string dosya = Path.Combine(p.Klasor, "ROOT", "IMAGES", m.Groups[1].Value);
            Assert.True(File.Exists(dosya), dosya);
            // Reading the bytes first means the bitmap does not keep the file on disk locked.
            return new Bitmap(new MemoryStream(File.ReadAllBytes(dosya)));
        }

        // Resmin ust seridi (iki egrili grafigin renkli aciklamasi) disinda rengi uyan nokta sayisi
        private static int Say(Bitmap b, Func<Color, bool> renk)
        {
            int n = 0;
            for (int x = 0; x < b.Width; x++)
            {
                // Rows 0 to 31 are skipped, so the tests' > 50 thresholds count only pixels below
                // that strip.
                for (int y = 32; y < b.Height; y++)
                {
                    if (renk(b.GetPixel(x, y)))
                    {
                        n++;
                    }
                }
            }
            return n;
        }

        // Kirmizi egrinin ilk ve son noktasinin resimdeki y'si: aciklama seridi ve sagdaki kirmizi Y2 ekseni
        // basligi disinda en soldaki ve en sagdaki kirmizi nokta
        private static int[] KirmiziUclar(Bitmap b)
        {
            // sol starts past every x, so the first red pixel found always sets the left end.
            int sol = b.Width;
            int[] uclar = new int[2];
            // Columns run left to right and rows top to bottom, so uclar[0] is the topmost red
            // pixel of the leftmost red column. uclar[1], overwritten on every hit, ends as the
            // bottom-most red pixel of the rightmost one. With no red, both stay 0 and the
            // caller's check fails.
            for (int x = 0; x < b.Width - 50; x++)
            {
                for (int y = 32; y < b.Height; y++)
                {
                    if (Kirmizi(b.GetPixel(x, y)))
                    {
                        if (x < sol)
                        {
                            sol = x;
                            uclar[0] = y;
                        }
                        uclar[1] = y;
                    }
                }
            }
            return uclar;
        }

        private static bool Yesil(Color c)
        {
            // Green means G beats both R and B by more than 60: (0, 128, 0) counts, (100, 140,
            // 100) does not.
            return c.G - c.R > 60 && c.G - c.B > 60;
        }

        private static bool Kirmizi(Color c)
        {
            // Red needs R above both G and B by more than 80: (255, 0, 0) counts, (200, 150, 150)
            // does not.
            return c.R - c.G > 80 && c.R - c.B > 80;
        }

        private static string BugunTablosu()
        {
            // The name is UC1_ plus today's ddMMyyyy; the UC2 table in the AKIM test follows the
            // same pattern.
            return "UC1_" + DateTime.Now.ToString("ddMMyyyy");
        }

        // CANLI (ID 1..3 -> 111, 222, 333) ve bugunun arsiv tablosu: son alti dakikada sekiz satir
        private static string[] Tablolar(string tarihTipi)
        {
            // tarihTipi is DATETIME for MariaDB and TIMESTAMP for Firebird and for the ORACLE
            // setup.
            List<string> k = new List<string>
            {
                "CREATE TABLE CANLI (ID INTEGER, DEGER INTEGER)",
                "INSERT INTO CANLI (ID, DEGER) VALUES (1, 111)",
                "INSERT INTO CANLI (ID, DEGER) VALUES (2, 222)",
                "INSERT INTO CANLI (ID, DEGER) VALUES (3, 333)",
                "CREATE TABLE " + BugunTablosu() + " (DEGER1 DOUBLE PRECISION, DEGER2 DOUBLE PRECISION, TARIH " + tarihTipi + ")"
            };
            for (int i = 8; i >= 1; i--)
            {
                // For i = 8 down to 1, DEGER1 = 5i falls from 40 to 5 and DEGER2 = 100 - i² rises
                // from 36 to 99, while TARIH moves from 320 s to 40 s ago. InvariantCulture keeps
                // the number and date text culture-independent.
                k.Add(string.Format(CultureInfo.InvariantCulture, "INSERT INTO {0} (DEGER1, DEGER2, TARIH) VALUES ({1}, {2}, '{3:yyyy-MM-dd HH:mm:ss}')",
                    BugunTablosu(), i * 5, 100 - i * i, DateTime.Now.AddSeconds(-40 * i)));
            }
            return k.ToArray();
        }

        // Yeni bir MariaDB veri tabani; oracle ise Oracle'in all_tables gorunumu de kurulur.
        private static string MariaDbKur(bool oracle)
        {
            string db = "maestro_" + Guid.NewGuid().ToString("N");
            // The connection is made without a Database= part, since the database does not exist
            // yet.
            MariaDb(null, "CREATE DATABASE " + db);
            MariaDb(db, Tablolar(oracle ? "TIMESTAMP" : "DATETIME"));
            if (oracle)
            {
                // The view answers table-name lookups on all_tables with the current database's
                // tables, the way Oracle's catalog view would.
                MariaDb(db, "CREATE VIEW all_tables AS SELECT table_name FROM information_schema.tables WHERE table_schema = DATABASE()");
            }
            return db;
        }

        private static void MariaDbSil(string db)
        {
            // Idle pooled connections in this process are closed first, so none keeps the database
            // in use during the drop.
            MySqlConnection.ClearAllPools();
            MariaDb(null, "DROP DATABASE IF EXISTS " + db);
        }

        private static void MariaDb(string db, params string[] komutlar)
        {
            // Each call opens its own connection and runs the commands in order; a failing command
            // throws and skips the rest.
            using (MySqlConnection c = new MySqlConnection(MARIADB + (db == null ? "" : "Database=" + db + ";")))
            {
                c.Open();
                foreach (string k in komutlar)
                {
                    new MySqlCommand(k, c).ExecuteNonQuery();
                }
            }
        }

        private static string FbBaglanti(string dosya)
        {
            // Pooling=false makes each connection really close, so the files can be dropped
            // afterwards.
            return "Server=localhost;Port=3050;Database=" + dosya + ";User=SYSDBA;Password=masterkey;Pooling=false";
        }

        private static void FirebirdSil(params string[] dosyalar)
        {
            FbConnection.ClearAllPools();
            foreach (string d in dosyalar)
            {
                FbConnection.DropDatabase(FbBaglanti(d));
            }
        }

        // Firebird sunucusunda dosyayi (ters bolu isaretleri adin parcasi) yaratir ve komutlari calistirir.
        private static void Firebird(string dosya, params string[] komutlar)
        {
            // The file is created with a 4096-byte page size before the commands run on a fresh
            // connection.
            FbConnection.CreateDatabase(FbBaglanti(dosya), 4096, true, true);
            using (FbConnection c = new FbConnection(FbBaglanti(dosya)))
            {
                c.Open();
                foreach (string k in komutlar)
                {
                    new FbCommand(k, c).ExecuteNonQuery();
                }
            }
        }
    }
}
