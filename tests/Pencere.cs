/*
 * Test harness that opens the main form in a prepared temp folder and acts on it as a user would.
 * KlasorHazirla and PanelXml write the settings and panel files first. The constructor then starts
 * the form, and every control access goes through Calistir. Buttons that open modal boxes are
 * pressed with BeginInvoke while the test thread finds and clicks the box buttons. Dispose stops
 * the server, closes the form and waits for the thread to end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MAESTROportal.Tests
{
    // Testin hazirladigi bir calisma klasorunde Anapanel'i acar: pencere kendi STA is parcaciginda,
    // kendi mesaj dongusuyle calisir (web sunucusu tablolara Invoke ile yazar). Test dugmelere ve
    // tablolara kullanicinin yaptigi gibi dokunur, sonuclari bekler.
    public class Pencere : IDisposable
    {
        public const string GENPASS = "<GENERAL_PASSWORD>";
        public readonly string Klasor;
        public readonly int Port;
        public Anapanel Form;
        private Thread arayuz;
        /// <summary>
        /// Holds an exception thrown on the UI thread while the form is built or run; the
        /// constructor checks it.
        /// </summary>
        private Exception hata;

        // MAESTROportal.xml ile bir klasor hazirlar; paneller: ad -> PANELDATA xml'i (null: dosya yok)
        public static string KlasorHazirla(int port, string ekAyar, params string[] paneller)
        {
            // A GUID-named folder keeps each test's files apart.
            string klasor = Path.Combine(Path.GetTempPath(), "maestro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(klasor, "PANELDATA"));
            Directory.CreateDirectory(Path.Combine(klasor, "ROOT", "IMAGES"));
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\"?>\n<MAESTROportal>\n  <PanelData>\n");
            // Arguments come in name and xml pairs, and each panel's ID is its pair index plus
            // one. For example, ("ANA", x, "YEDEK", null) lists ANA as 1 and YEDEK as 2. An odd
            // argument count fails on paneller[i + 1].
            for (int i = 0; i < paneller.Length; i += 2)
            {
                xml.Append("    <Panel ID=\"" + (i / 2 + 1) + "\"><PanelName>" + paneller[i] + "</PanelName></Panel>\n");
                if (paneller[i + 1] != null)
                {
                    File.WriteAllText(Path.Combine(klasor, "PANELDATA", paneller[i] + ".xml"), paneller[i + 1]);
                }
            }
            // SelectedPanel 1 selects the first listed panel. ekAyar is pasted raw inside
            // GenelData.
            xml.Append("  </PanelData>\n  <GenelData>\n       <SelectedPanel>1</SelectedPanel>\n       <AutoStart>False</AutoStart>\n");
            xml.Append("       <SelectedIP>127.0.0.1</SelectedIP>\n       <BroadcastPort>" + port + "</BroadcastPort>\n");
            xml.Append("       <BroadcastYontem>httpserver</BroadcastYontem>\n       <YenilemeZamani>1</YenilemeZamani>\n");
            xml.Append("       <SureklilikModu>False</SureklilikModu>\n       <MaxLogNumber>1000</MaxLogNumber>\n");
            xml.Append("       <ZamanAraligi>son 10 dakika</ZamanAraligi>\n" + ekAyar + "  </GenelData>\n</MAESTROportal>\n");
            File.WriteAllText(Path.Combine(klasor, "MAESTROportal.xml"), xml.ToString());
            return klasor;
        }

        // Bir panelin PANELDATA xml'i: LOG1 canli ve arsiv veri tabani, uclar "ad:veri1,veri2" bicimiyle.
        // Her verinin ID'si sirasiyla 1, 2, ... ve ilk degeri "ID.5"; canli degerler CANLI tablosunda ID / DEGER sutunlarinda.
        public static string PanelXml(string tip, string host, string port, string dbName, string sid, string kullanici, string sifre, string logbase, params string[] uclar)
        {
            EncDec ed = new EncDec();
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\"?>\n<MAESTROlogger>\n");
            xml.Append("<LOG1On>True</LOG1On><LOG1ArcOn>True</LOG1ArcOn><LOG1Type>" + tip + "</LOG1Type><LOG1Host>" + host + "</LOG1Host>");
            xml.Append("<LOG1Port>" + port + "</LOG1Port><LOG1DBName>" + dbName + "</LOG1DBName><LOG1SID>" + sid + "</LOG1SID>");
            xml.Append("<LOG1ServerTimeOut>5</LOG1ServerTimeOut><LOG1UName>" + ed.Encrypt(kullanici, GENPASS) + "</LOG1UName>");
            xml.Append("<LOG1Password>" + ed.Encrypt(sifre, GENPASS) + "</LOG1Password>\n");
            xml.Append("<LOGBASE>" + logbase + "</LOGBASE><CSVMode>False</CSVMode><DBTekTablo>False</DBTekTablo>\n");
            // IDs run on across all endpoints. For example, "Uc Bir:SICAKLIK,BASINC" and "Uc
            // Iki:AKIM" give SICAKLIK 1 with 1.5, BASINC 2 with 2.5, and AKIM 3 with 3.5.
            int id = 1;
            foreach (string uc in uclar)
            {
                string[] p = uc.Split(':');
                string[] veriler = p[1].Split(',');
                xml.Append("<Uc><UcName>" + p[0] + "</UcName><VeriSayisi>" + veriler.Length + "</VeriSayisi>\n");
                foreach (string veri in veriler)
                {
                    // id is written twice, as the x.5 value and as a later field. The
                    // post-increment raises it only after the second use.
                    xml.Append("<Veri>" + veri + "|a|b|" + id + ".5|c|" + id++ + "|d|e|f|g|h|CANLI|ID|DEGER|i|j</Veri>\n");
                }
                xml.Append("</Uc>\n");
            }
            return xml.Append("</MAESTROlogger>\n").ToString();
        }

        // Kapat testinin alt sureci: pencereyi verilen klasorde acar, portu degistirir ve Kapat'a basar.
        // Kapat programdan cikar; buraya donulurse 1 doner.
        [STAThread]
        static int Main(string[] args)
        {
            // The working directory is set before the form is built, so the form finds its files
            // in the given folder.
            Environment.CurrentDirectory = args[0];
            Anapanel f = new Anapanel();
            // BeginInvoke lets the Shown handling finish before the port is changed and the close
            // button is clicked. bt_kapat is read as a non-public field.
            f.Shown += (s, e) => f.BeginInvoke((Action)(() =>
            {
                ((TextBox)typeof(Anapanel).GetField("tb_HTTPPort").GetValue(f)).Text = args[1];
                ((Button)typeof(Anapanel).GetField("bt_kapat", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).PerformClick();
            }));
            Application.Run(f);
            return 1;
        }

        // Aktar ve durum raporu testlerinin sabit diskin kokune ("/") koydugu Program Files\ZallaVio'yu kaldirir.
        public static void ProgramFilesSil()
        {
            // Removes the whole folder tree, then removes /Program Files only if nothing else is
            // left in it.
            Directory.Delete("/Program Files/ZallaVio", true);
            if (Directory.GetFileSystemEntries("/Program Files").Length == 0)
            {
                Directory.Delete("/Program Files");
            }
        }

        public static int BosPort()
        {
            // Port 0 lets the system pick a free loopback port. The listener is then stopped so
            // the port can be handed to the form.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public Pencere(string klasor, int port)
        {
            Klasor = klasor;
            Port = port;
            // The working directory is process-wide, so the form built below reads its settings
            // from this folder.
            Environment.CurrentDirectory = klasor;
            ManualResetEvent acildi = new ManualResetEvent(false);
            arayuz = new Thread(() =>
            {
                try
                {
                    Form = new Anapanel();
                    // The constructor returns only once the form is shown, after its loading code
                    // has run.
                    Form.Shown += (s, e) => acildi.Set();
                    Application.Run(Form);
                }
                catch (Exception e)
                {
                    // Setting the event here as well lets the wait below end at once instead of
                    // timing out.
                    hata = e;
                    acildi.Set();
                }
            });
            arayuz.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive if the form never closes.
            arayuz.IsBackground = true;
            arayuz.Start();
            Assert.True(acildi.WaitOne(60000), "pencere acilmadi");
            Assert.Null(hata);
        }

        public T Al<T>(string alan)
        {
            // Fields are found by name, public or not. This only reads the reference, so work with
            // the control itself inside Calistir.
            return (T)typeof(Anapanel).GetField(alan, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public object Cagir(string metot, params object[] args)
        {
            return Calistir(() => typeof(Anapanel).GetMethod(metot, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args));
        }

        public void Calistir(Action a)
        {
            // Invoke runs the delegate on the form's thread and waits for it, and exceptions
            // thrown there reach the test.
            Form.Invoke(a);
        }

        public R Calistir<R>(Func<R> f)
        {
            return (R)Form.Invoke(f);
        }

        // Kullanici gibi: kontrolun sekmesini acar.
        public void SekmeyiAc(Control kontrol)
        {
            // Walks up every parent and selects each enclosing TabPage in TC_PORTAL, so a control
            // on a hidden tab is brought into view before it is used.
            for (Control c = kontrol.Parent; c != null; c = c.Parent)
            {
                if (c is TabPage)
                {
                    Al<TabControl>("TC_PORTAL").SelectedTab = (TabPage)c;
                }
            }
        }

        private void Bas(string dugme)
        {
            SekmeyiAc(Al<Button>(dugme));
            Al<Button>(dugme).PerformClick();
        }

        // Tablonun sekmesini acip satira tiklar; yeniAd verilirse hucreyi o adla duzenler.
        public void Sec(string tablo, int satir, string yeniAd = null)
        {
            Calistir(() =>
            {
                DataGridView g = Al<DataGridView>(tablo);
                SekmeyiAc(g);
                // Setting CurrentCell acts like clicking the row's first cell.
                g.CurrentCell = g.Rows[satir].Cells[0];
                if (yeniAd != null)
                {
                    // BeginEdit, the new text and EndEdit go through the grid's edit path, so the
                    // form's cell-edit handlers run as they would after typing.
                    g.BeginEdit(true);
                    g.EditingControl.Text = yeniAd;
                    g.EndEdit();
                }
            });
        }

        public void Tikla(string dugme)
        {
            Calistir(() => Bas(dugme));
        }

        // Dugmeye basar ve acilan onay kutularini sirayla kullanici gibi yanitlar ("Yes", "No", "OK").
        // Dugmenin isi bitince her kutunun metnini dondurur.
        public List<string> TiklaVeYanitla(string dugme, params string[] yanitlar)
        {
            ManualResetEvent bitti = new ManualResetEvent(false);
            // The click runs through BeginInvoke because a modal box would block Invoke until it
            // is answered. The event marks when the click handler has returned.
            Form.BeginInvoke((Action)(() => { Bas(dugme); bitti.Set(); }));
            List<string> metinler = new List<string>();
            foreach (string yanit in yanitlar)
            {
                Button b = null;
                // Waits until a visible box offers this answer. Invoke still works here because
                // the modal box keeps pumping messages.
                Bekle(() => (b = Calistir(() => KutuDugmesi(yanit, metinler))) != null);
                Calistir(() => b.PerformClick());
            }
            Assert.True(bitti.WaitOne(30000), dugme + " bitmedi");
            return metinler;
        }

        private static Button KutuDugmesi(string yanit, List<string> metinler)
        {
            // The open forms are copied first, so the collection may change while it is being
            // searched.
            foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
            {
                // Boxes are recognised by their type name, and their text is read from a private
                // field of that type.
                if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                {
                    foreach (Control c in f.Controls)
                    {
                        if (c is Button && c.Text == yanit)
                        {
                            metinler.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                            return (Button)c;
                        }
                    }
                }
            }
            return null;
        }

        public void Bekle(Func<bool> kosul, int saniye = 30)
        {
            // Polls every 100 ms and fails the test once the deadline passes; the default is 30
            // seconds.
            DateTime son = DateTime.Now.AddSeconds(saniye);
            while (!kosul())
            {
                Assert.True(DateTime.Now < son, "beklenen sonuc gelmedi");
                Thread.Sleep(100);
            }
        }

        public string Istek(string yol, string govde = null)
        {
            WebClient wc = new WebClient();
            // With no body the request is a GET. With a body it is a form-encoded POST, and the
            // body must already be URL-encoded because it is sent as ASCII.
            if (govde == null)
            {
                return Encoding.UTF8.GetString(wc.DownloadData("http://127.0.0.1:" + Port + yol));
            }
            wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            return Encoding.UTF8.GetString(wc.UploadData("http://127.0.0.1:" + Port + yol, Encoding.ASCII.GetBytes(govde)));
        }

        public void Dispose()
        {
            if (Form != null && arayuz.IsAlive)
            {
                Calistir(() =>
                {
                    // A started server is stopped before the form closes, so the next window can
                    // open on the same port.
                    if (Al<Button>("bt_Durdur").Enabled)
                    {
                        Al<Button>("bt_Durdur").PerformClick();
                    }
                    Form.Close();
                });
                // Closing the form ends Application.Run so the thread can finish; the join waits
                // up to 30 seconds.
                arayuz.Join(30000);
            }
            // Moves the working directory out of the test folder.
            Environment.CurrentDirectory = Path.GetTempPath();
        }
    }

}
