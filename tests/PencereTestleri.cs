/*
 * Drives the main window through the Pencere helper the way a user would. Each test prepares a
 * settings folder for a free port, opens the window, clicks controls and reads their state back
 * through Calistir, or fetches portal pages with Istek. Each window is disposed by its using block
 * before the next one opens on the same port.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MAESTROportal.Tests
{
    public class PencereTestleri
    {
        // Gizle pencereyi sistem tepsisine indirir, tepsinin "Goster"i geri getirir.
        [Fact]
        public void GizleVeGoster()
        {
            int port = Pencere.BosPort();
            using (Pencere p = new Pencere(Pencere.KlasorHazirla(port, "", "ANA", null), port))
            {
                // button4 acts as the hide button here: after the click the form must be invisible
                // and the tray icon shown.
                p.Tikla("button4");
                Assert.False(p.Calistir(() => p.Form.Visible));
                Assert.True(p.Calistir(() => p.Al<NotifyIcon>("notifyIcon1").Visible));
                p.Calistir(() => p.Al<ContextMenu>("contextMenu1").MenuItems[0].PerformClick());
                // The first context menu item is the show command; its text is checked after it
                // has been clicked.
                Assert.Equal("Göster", p.Calistir(() => p.Al<ContextMenu>("contextMenu1").MenuItems[0].Text));
                Assert.True(p.Calistir(() => p.Form.Visible));
                Assert.False(p.Calistir(() => p.Al<NotifyIcon>("notifyIcon1").Visible));
            }
        }

        // Otomatik Baslat ile program acilista yayina baslar ve kendini gizler.
        [Fact]
        public void OtomatikBaslatYayinlarVeGizlenir()
        {
            int port = Pencere.BosPort();
            string klasor = Pencere.KlasorHazirla(port, "", "ANA", null);
            string ayar = Path.Combine(klasor, "MAESTROportal.xml");
            // AutoStart is switched on in the settings file before the window is created, so the
            // window reads it at start-up.
            File.WriteAllText(ayar, File.ReadAllText(ayar).Replace("<AutoStart>False", "<AutoStart>True"));
            using (Pencere p = new Pencere(klasor, port))
            {
                // A disabled Start button right after opening shows the broadcast began without
                // any click.
                Assert.False(p.Calistir(() => p.Al<Button>("bt_Baslat").Enabled));
                p.Bekle(() => !p.Calistir(() => p.Form.Visible));
                Assert.True(p.Calistir(() => p.Al<NotifyIcon>("notifyIcon1").Visible));
                // &#231; is ç, so this is the login page text Oturum Aç, showing the portal
                // already answers.
                Assert.Contains("Oturum A&#231;", p.Istek("/"));
            }
        }

        // Hakkinda sekmesi VendorInfo'ya (yoksa vendor.info'ya) gore saticinin e-postasini, sitesini ve
        // logosunu gosterir; cift tiklamalar gelistirici satirini acip kapar; Web Sitesi siteyi sisteme verir.
        [Fact]
        public void HakkindaSaticiGelistiriciVeWebSitesi()
        {
            int port = Pencere.BosPort();
            // The extra setting line is spliced into the settings file so that VendorInfo reads
            // default.
            using (Pencere p = new Pencere(Pencere.KlasorHazirla(port, "       <VendorInfo>default</VendorInfo>\n", "ANA", null), port))
            {
                p.Calistir(() =>
                {
                    Assert.Equal("destek@vendor.example", p.Al<TextBox>("tb_VendorEMAIL").Text);
                    Assert.Equal("www.vendor.example", p.Al<TextBox>("tb_VendorHTTP").Text);
                    Assert.Equal(new Point(466, 148), p.Al<PictureBox>("pb_VendorIcon").Location);
                    Assert.NotNull(p.Al<PictureBox>("pb_VendorIcon").BackgroundImage);
                });
                // OnDoubleClick is protected, so it is reached by reflection to raise DoubleClick
                // without a real mouse.
                MethodInfo ciftTik = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
                p.Calistir(() => p.SekmeyiAc(p.Al<Label>("lb_HHS")));
                p.Calistir(() => ciftTik.Invoke(p.Al<Label>("lb_HHS"), new object[] { EventArgs.Empty }));
                Assert.True(p.Calistir(() => p.Al<TextBox>("tb_Gelistiren").Visible));
                p.Calistir(() => ciftTik.Invoke(p.Al<Panel>("panel4"), new object[] { EventArgs.Empty }));
                Assert.False(p.Calistir(() => p.Al<TextBox>("tb_Gelistiren").Visible));

                // Mono bir adresi programlarin yolunda arar: siteyi adina yazilan kucuk bir betik karsilar.
                string yol = Path.Combine(p.Klasor, "bin");
                Directory.CreateDirectory(yol);
                File.WriteAllText(Path.Combine(yol, "www.vendor.example"), "#!/bin/sh\ntouch \"" + Path.Combine(p.Klasor, "acildi") + "\"\n");
                Process.Start("chmod", "+x \"" + Path.Combine(yol, "www.vendor.example") + "\"").WaitForExit();
                string eskiYol = Environment.GetEnvironmentVariable("PATH");
                // The script's folder goes first so it wins over any real program of the same
                // name.
                Environment.SetEnvironmentVariable("PATH", yol + ":" + eskiYol);
                try
                {
                    p.Tikla("bt_GotoHTTP");
                    // The marker file written by the script is the only sign that the site was
                    // handed to the system.
                    p.Bekle(() => File.Exists(Path.Combine(p.Klasor, "acildi")));
                }
                finally
                {
                    // PATH is restored even on failure, since the variable is shared by the whole
                    // test process.
                    Environment.SetEnvironmentVariable("PATH", eskiYol);
                }
            }

            // The first window is disposed above, so the same port is reused for a second folder
            // without VendorInfo.
            string klasor = Pencere.KlasorHazirla(port, "", "ANA", null);
            File.WriteAllText(Path.Combine(klasor, "vendor.info"), "belsalix\n");
            using (Pencere p = new Pencere(klasor, port))
            {
                Assert.Equal("destek@reseller.example", p.Calistir(() => p.Al<TextBox>("tb_VendorEMAIL").Text));
                // With vendor.info as the source, the logo sits at a different place than in the
                // first window.
                Assert.Equal(new Point(21, 226), p.Calistir(() => p.Al<PictureBox>("pb_VendorIcon").Location));
            }
        }
    }
}
