/*
 * Event handlers for the main form. timer1 polls a live table from the database manager that
 * matches cb_db1, copies values into dgv_VeriView by id, and closes and reconnects after any
 * failure. Panel-list edits rename the matching XML files under PANELDATA and the cb_Panel items,
 * then call AYARSAKLA, and AKTARCURRENTSET imports a logger XML from a fixed drive as a new panel.
 * The log and block-list grids delete rows only after two confirmations. timer2 cycles a
 * four-frame image, and timer3 shows the clock and acts on the one-shot flags INITDURDUR and
 * AUTOMINIMIZE.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Threading;
using System.IO;
using System.Xml;
using System.Drawing;
using Oracle.DataAccess.Client;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Odbc;
using System.Net.Sockets;
using HttpServer;
using MySql.Data.MySqlClient;
using System.Management;
namespace MAESTROportal
{
    public partial class Anapanel : Form
    {
        /// <summary>
        /// The else-if chain closes only the first manager that reports "Open", checked in the
        /// order MySQL, Oracle, SQL Server, Firebird, OLEDB. The panel reset and LOGDBON = false
        /// below run even when no manager was open.
        /// </summary>
        void CloseDB1()
        {
            if (MYSQLManagerMAIN != null && MYSQLManagerMAIN.DbManagerState() == "Open")
            {
                MYSQLManagerMAIN.DbManagerClose();
            }
            else if (ORACLEManagerMAIN != null && ORACLEManagerMAIN.DbManagerState() == "Open")
            {
                ORACLEManagerMAIN.DbManagerClose();
            }
            else if (SQLSERVERManagerMAIN != null && SQLSERVERManagerMAIN.DbManagerState() == "Open")
            {
                SQLSERVERManagerMAIN.DbManagerClose();
            }
            else if (FIREBIRDManagerMAIN != null && FIREBIRDManagerMAIN.DbManagerState() == "Open")
            {
                FIREBIRDManagerMAIN.DbManagerClose();
            }
            else if (OLEDBManagerMAIN != null && OLEDBManagerMAIN.DbManagerState() == "Open")
            {
                OLEDBManagerMAIN.DbManagerClose();
            }
            // This repaints pn_db1 LightGray on every call, so a caller that set it Red just
            // before, as timer1_Tick's catch does, sees that colour replaced.
            pn_db1.BackColor = System.Drawing.Color.LightGray;            
            LOGDBON = false;
            pn_db1.Refresh();
        }
        /// <summary>
        /// Linear scan of the first table, comparing column 0 as text and returning column 1 of the
        /// first match. Example: rows ("T1","12.5") and ("T2","7") with dataid "T2" return "7". An
        /// id with no row returns "-9999999". A DataSet with no tables throws at Tables[0].
        /// </summary>
        string GETDATA(string dataid, DataSet dstemp)
        {
            for (int i = 0; i < dstemp.Tables[0].Rows.Count; i++)
            {
                if (dstemp.Tables[0].Rows[i][0].ToString() == dataid)
                {
                    return dstemp.Tables[0].Rows[i][1].ToString();
                }
            }
            return "-9999999";
        }
        /// <summary>
        /// The timer is stopped first so a slow query cannot start a second tick before this one
        /// ends. It is restarted at the bottom with a freshly read interval.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            try
            {
                // If cb_db1 matches none of the five names below, dslive stays this emptied set.
                // Every grid row then gets "-9999999", or, with no tables, GETDATA throws into the
                // catch.
                dslive.Clear();
                // A null SelectedItem throws here and is handled as a lost connection. The same
                // three VeriDeposu entries are passed unchanged to whichever manager is chosen.
                if (cb_db1.SelectedItem.ToString() == "MYSQL")
                {
                    dslive = MYSQLManagerMAIN.RETURNLiveTable(VeriDeposu[0, 0, 11], VeriDeposu[0, 0, 12], VeriDeposu[0, 0, 13]);
                }
                else if (cb_db1.SelectedItem.ToString() == "ORACLE")
                {
                    dslive = ORACLEManagerMAIN.RETURNLiveTable(VeriDeposu[0, 0, 11], VeriDeposu[0, 0, 12], VeriDeposu[0, 0, 13]);
                }
                else if (cb_db1.SelectedItem.ToString() == "SQLSERVER")
                {
                    dslive = SQLSERVERManagerMAIN.RETURNLiveTable(VeriDeposu[0, 0, 11], VeriDeposu[0, 0, 12], VeriDeposu[0, 0, 13]);
                }
                else if (cb_db1.SelectedItem.ToString() == "FIREBIRD")
                {
                    dslive = FIREBIRDManagerMAIN.RETURNLiveTable(VeriDeposu[0, 0, 11], VeriDeposu[0, 0, 12], VeriDeposu[0, 0, 13]);
                }
                else if (cb_db1.SelectedItem.ToString() == "OLEDB CSV")
                {
                    dslive = OLEDBManagerMAIN.RETURNLiveTable(VeriDeposu[0, 0, 11], VeriDeposu[0, 0, 12], VeriDeposu[0, 0, 13]);
                }
                if (dslive != null)
                {
                    // Column 1 of each grid row holds the id looked up in dslive, and column 3
                    // receives the value. A row whose column 1 is null throws and also lands in
                    // the catch.
                    for (int j = 0; j < this.dgv_VeriView.RowCount; j++)
                    {
                        this.dgv_VeriView.Rows[j].Cells[3].Value = GETDATA(this.dgv_VeriView.Rows[j].Cells[1].Value.ToString(), dslive);
                    }
                    this.dgv_VeriView.Refresh();
                }
            }
            catch
            {
                // Any exception, whether from the query or from the grid update, is treated as a
                // dropped connection.
                this.LBMESSAGE("Veri Tabanı İle Bağlantı Kesildi...");
                pn_db1.BackColor = System.Drawing.Color.Red;
                // CloseDB1 closes the open manager and clears LOGDBON before db1Connect tries
                // again. The reconnect is attempted on every failed tick.
                CloseDB1();
                db1Connect();
            }


            // The text box holds seconds, so "5" gives 5000 ms. This line sits outside the try, so
            // the text must parse as an integer.
            timer1.Interval = Convert.ToInt32(tb_YenilemeAraligi.Text) * 1000;
            timer1.Start();
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Four-frame cycle 1→2→3→4→1, one frame per tick. If imgcount holds any value outside
            // 1..4, no branch matches and the image never changes.
            if (imgcount == 1)
            {
                imgcount = 2;
                pictureBox1.BackgroundImage = global::MAESTROportal.Properties.Resources.waves2;
            }
            else if (imgcount == 2)
            {
                imgcount = 3;
                pictureBox1.BackgroundImage = global::MAESTROportal.Properties.Resources.waves3;
            }
            else if (imgcount == 3)
            {
                imgcount = 4;
                pictureBox1.BackgroundImage = global::MAESTROportal.Properties.Resources.waves4;
            }
            else if (imgcount == 4)
            {
                imgcount = 1;
                pictureBox1.BackgroundImage = global::MAESTROportal.Properties.Resources.waves1;
            }
        }

        /// <summary>
        /// An exact ordinal match returns at once. Otherwise an existing destination is deleted
        /// first, because File.Move fails when the target exists. The delete and the move are
        /// separate steps: if Move then fails, the old destination file is already gone.
        /// </summary>
        public static void MoveWithReplace(string sourceFileName, string destFileName)
        {
            if (sourceFileName == destFileName) return; // ad degismedi: dosya yerinde kalir
            if (File.Exists(destFileName) && !String.Equals(sourceFileName, destFileName, StringComparison.OrdinalIgnoreCase)) // yalniz harf buyuklugu degisen ad: buyuk kucuk harf ayirmayan diskte hedef kaynagin kendisidir, silinmez
            {
                File.Delete(destFileName);
            }
            File.Move(sourceFileName, destFileName);
        }
        /// <summary>
        /// Reads the first UcName element and passes its text through MAKEAUTONAME into
        /// DETECTEDPANELNAME. With no UcName element the field is left unchanged, which is why the
        /// caller sets it to "" first. The node list stays in _UcAdi. A missing or malformed file
        /// throws to the caller.
        /// </summary>
        private void GRABPANELNAME(string DestFileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(@DestFileName);
            _UcAdi = doc.GetElementsByTagName("UcName");
            if (_UcAdi.Count > 0)
            {
                DETECTEDPANELNAME=MAKEAUTONAME(_UcAdi[0].InnerText);
            }
        }
        /// <summary>
        /// Tries each ready fixed drive in order, skipping a:\ and b:\. The first drive whose
        /// logger XML copies and processes without an exception ends the method through the return
        /// below. A failure on one drive falls into the inner empty catch, and the next drive is
        /// tried.
        /// </summary>
        private void AKTARCURRENTSET()
        {
            string currentdir = System.Environment.CurrentDirectory;
            string panelfiledir = currentdir + "\\PANELDATA\\";
            try
            {
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                string SourceFileName = panelfiledir + "AKTARMATEMP.xml";
                string DestFileName = panelfiledir + "AKTARMA.xml";
                foreach (DriveInfo drive in allDrives)
                {
                    if (drive.IsReady == true)
                        if (drive.DriveType == DriveType.Fixed && drive.DriveType != DriveType.CDRom && drive.Name.ToLower() != "a:\\" && drive.Name.ToLower()!="b:\\")
                        {
                            // Only this fixed path under Program Files on each drive root is
                            // looked at, e.g. C:\Program
                            // Files\ZallaVio\MAESTROlogger\MAESTROlogger.xml.
                            string diskandfilename = drive.Name+ "Program Files\\ZallaVio\\MAESTROlogger\\MAESTROlogger.xml";
                            try
                            {
                                // File.Copy without overwrite fails if AKTARMATEMP.xml is still
                                // present, which moves on to the next drive. The copy is then
                                // renamed onto AKTARMA.xml, replacing any earlier import.
                                File.Copy(diskandfilename, SourceFileName);
                                MoveWithReplace(SourceFileName,DestFileName);
                                // Resetting to "" lets the check below tell whether GRABPANELNAME
                                // found a UcName.
                                DETECTEDPANELNAME = ""; 
                                GRABPANELNAME(DestFileName);
                                if (DETECTEDPANELNAME != "")
                                {
                                    // Blocks the UI thread for one second before the rename.
                                    Thread.Sleep(1000);
                                    try
                                    {
                                        // A failed rename is ignored, and the file stays as
                                        // AKTARMA.xml.
                                        MoveWithReplace(panelfiledir + "AKTARMA.xml", panelfiledir + DETECTEDPANELNAME + ".xml");
                                    }
                                    catch { }
                                    // Grid rows and combo items still called "AKTARMA" take the
                                    // detected name, so both lists match the renamed file. A null
                                    // cell value throws into the per-drive catch.
                                    for (int i = 0; i < dgv_PanelListesi.RowCount; i++)
                                    {
                                        if (dgv_PanelListesi.Rows[i].Cells[0].Value.ToString() == "AKTARMA")
                                        {
                                            dgv_PanelListesi.Rows[i].Cells[0].Value = DETECTEDPANELNAME;
                                        }
                                    }
                                    for (int j = 0; j < cb_Panel.Items.Count; j++)
                                    {
                                        if (cb_Panel.Items[j].ToString() == "AKTARMA")
                                        {
                                            cb_Panel.Items[j] = DETECTEDPANELNAME;
                                        }
                                    }
                                    cb_Panel.SelectedItem = DETECTEDPANELNAME;
                                }
                                else { DETECTEDPANELNAME = "AKTARMA"; }
                                // AUTOLOADPANELS runs before the selection and AYARSAKLA, and the
                                // selection is set again after it.
                                AUTOLOADPANELS();
                                cb_Panel.SelectedItem = DETECTEDPANELNAME;
                                AYARSAKLA();
                                return;
                            }
                            catch { }
                        }
                }
            }
            catch
            { }
        }
        void bt_AKTAR_Click(object sender, EventArgs e)
        {
            AKTARCURRENTSET();
        }
        /// <summary>
        /// Keeps the name from before the edit, so CellEndEdit can find the old XML file and combo
        /// item. A null cell value throws here.
        /// </summary>
        private void dgv_PanelListesi_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            SELECTEDPANELNAME = dgv_PanelListesi.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
        }

        /// <summary>
        /// Duplicate names are resolved by appending "2" until no other row's column 0 matches
        /// case-insensitively. Example: entering "Pano" with "PANO" and "pano2" present gives
        /// "Pano2", then "Pano22". The result is written back into the edited row's column 0.
        /// </summary>
        private void dgv_PanelListesi_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string currentdir = System.Environment.CurrentDirectory;
            string panelfiledir = currentdir + "\\PANELDATA\\";
            string ENTEREDPANELNAME = dgv_PanelListesi.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            bool ayniIsimVar;
            do
            {
                ayniIsimVar = false;
                for (int i = 0; i < dgv_PanelListesi.RowCount; i++)
                {
                    if (dgv_PanelListesi.Rows[i].Cells[0].Value.ToString().ToUpper() == ENTEREDPANELNAME.ToUpper() && i != e.RowIndex)
                    {
                        ENTEREDPANELNAME = ENTEREDPANELNAME + "2";
                        dgv_PanelListesi.Rows[e.RowIndex].Cells[0].Value = ENTEREDPANELNAME;
                        ayniIsimVar = true;
                        break;
                    }
                }
            } while (ayniIsimVar);
            try
            {
                // Renames the panel's XML from the old name to the new one. If the old file is
                // missing the exception is ignored, and the combo item is still renamed below.
                MoveWithReplace(panelfiledir + SELECTEDPANELNAME + ".xml", panelfiledir + ENTEREDPANELNAME + ".xml");
            }
            catch { }
            for (int i = 0; i < cb_Panel.Items.Count; i++)
            {
                // This comparison is case-sensitive, unlike the duplicate check above.
                if (cb_Panel.Items[i].ToString() == SELECTEDPANELNAME)
                {
                    cb_Panel.Items[i] = ENTEREDPANELNAME;
                }
            }
            AYARSAKLA();
        }
        private void dgv_PanelListesi_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // bt_PanelSil_Click_1 reads this as the row to delete.
            SELECTEDDELPANEL = e.RowIndex;
        }

        // Log
        private void button2_Click(object sender, EventArgs e)
        {
            // SELECTEDLOGIND is set by dgv_LOG_RowEnter. The row is removed only after two Yes
            // answers.
            int selectrow = SELECTEDLOGIND;
            if (selectrow >= 0 && dgv_LOG.RowCount > 0)
            {
                DialogResult dialogResult = MessageBox.Show("Seçili Satırdaki Log Bilgileri Silinecektir. Bu İşlemde Geri Dönüş Yoktur. Silinen Veriler Kaybolacaktır!... Silme İşlemine Devam Etmek İstiyormusunuz?...", "MAESTROportal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dialogResult == DialogResult.Yes)
                {
                    DialogResult dialogResult2 = MessageBox.Show("Lütfen Silme İşlemini Yeniden Onaylayınız...", "MAESTROportal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (dialogResult2 == DialogResult.Yes)
                    {
                        try
                        {
                            // The selection moves to the previous row before removal, and any
                            // exception, such as a stale index, is ignored. Only the grid row is
                            // removed here.
                            dgv_LOG.Rows[selectrow].Cells[0].Selected = false;
                            if (selectrow > 0) { dgv_LOG.Rows[selectrow - 1].Cells[0].Selected = true; }
                            dgv_LOG.Rows.RemoveAt(selectrow);
                        }
                        catch { }
                    }
                }
            }
        }
        private void dgv_LOG_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            SELECTEDLOGIND = e.RowIndex;
        }
        private void bt_Temizle_Click(object sender, EventArgs e)
        {
            if (dgv_LOG.RowCount > 0)
            {
                DialogResult dialogResult = MessageBox.Show("Bütün Log Bilgileri Silinecektir. Bu İşlemde Geri Dönüş Yoktur. Silinen Veriler Kaybolacaktır!... Silme İşlemine Devam Etmek İstiyormusunuz?...", "MAESTROportal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dialogResult == DialogResult.Yes)
                {
                    DialogResult dialogResult2 = MessageBox.Show("Lütfen Silme İşlemini Yeniden Onaylayınız...", "MAESTROportal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (dialogResult2 == DialogResult.Yes)
                    {
                        try
                        {
                            // Clears the grid only after two confirmations. An empty grid shows no
                            // dialog at all.
                            dgv_LOG.Rows.Clear();
                        }
                        catch { }
                    }
                }
            }
        }
        private void bt_LOGSAKLA_Click(object sender, EventArgs e)
        {
            SAVELOG();
        }

       private void tb_IP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex picks a row of currentipsettings whose columns are IP, mask and
            // gateway. With no selection, index -1, this throws.
            tb_IP.Text = currentipsettings[tb_IP.SelectedIndex, 0];
            tb_AgMaskesi.Text = currentipsettings[tb_IP.SelectedIndex, 1];
            tb_VarsayilanAgGecidi.Text = currentipsettings[tb_IP.SelectedIndex, 2];
            // Writing tb_YayindaOlanIP fires its TextChanged handler, which rebuilds the broadcast
            // URL.
            tb_YayindaOlanIP.Text = tb_IP.SelectedItem.ToString();

        }
        private void bt_GotoHTTP_Click(object sender, EventArgs e)
        {
            // Opens the text through the shell. Unlike button3_Click, exceptions are not caught
            // here.
            Process.Start(tb_VendorHTTP.Text);
        }

        private void lb_HHS_DoubleClick(object sender, EventArgs e)
        {
            // lb_HHS, lb_Surum and panel4 share this same toggle of tb_Gelistiren's visibility on
            // double-click.
            if (tb_Gelistiren.Visible == true)
            {
                tb_Gelistiren.Visible = false;
            }
            else { tb_Gelistiren.Visible = true; }
        }

        private void lb_Surum_DoubleClick(object sender, EventArgs e)
        {
            if (tb_Gelistiren.Visible == true)
            {
                tb_Gelistiren.Visible = false;
            }
            else { tb_Gelistiren.Visible = true; }
        }

        private void panel4_DoubleClick(object sender, EventArgs e)
        {
            if (tb_Gelistiren.Visible == true)
            {
                tb_Gelistiren.Visible = false;
            }
            else { tb_Gelistiren.Visible = true; }
        }

        private void dgv_BlockList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // button1_Click reads this as the block-list row to delete.
            SELECTEDBLIND = e.RowIndex;
        }

        // Diger
        private void button1_Click(object sender, EventArgs e)
        {
            // Uses the same two-confirmation flow and previous-row selection as the log delete.
            // Exceptions during removal are ignored.
            int selectrow = SELECTEDBLIND;
            if (selectrow >= 0 && dgv_BlockList.RowCount > 0)
            {
                DialogResult dialogResult = MessageBox.Show("Seçili Satırdaki Bloklanmış IP Bilgileri Silinecektir. Bu İşlemde Geri Dönüş Yoktur. Silinen Veriler Kaybolacaktır!... Silme İşlemine Devam Etmek İstiyormusunuz?...", "MAESTROportal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dialogResult == DialogResult.Yes)
                {
                    DialogResult dialogResult2 = MessageBox.Show("Lütfen Silme İşlemini Yeniden Onaylayınız...", "MAESTROportal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (dialogResult2 == DialogResult.Yes)
                    {
                        try
                        {
                            dgv_BlockList.Rows[selectrow].Cells[0].Selected = false;
                            if (selectrow > 0) { dgv_BlockList.Rows[selectrow - 1].Cells[0].Selected = true; }
                            dgv_BlockList.Rows.RemoveAt(selectrow);
                        }
                        catch { }
                    }
                }
            }
        }
        private void button2_Click_1(object sender, EventArgs e)
        {
            // Adds a placeholder address row and selects it so the user can edit it.
            String[] rowstring = { "00.00.00.00" };
            dgv_BlockList.Rows.Add(rowstring);
            dgv_BlockList.Rows[dgv_BlockList.RowCount - 1].Cells[0].Selected = true;
        }
        
        private void timer3_Tick(object sender, EventArgs e)
        {
            lb_TimeNow.Text = DateTime.Now.ToString();
            // One-shot: while bt_Baslat is enabled and INITDURDUR is set, the flag is cleared and
            // the database is closed once.
            if (bt_Baslat.Enabled == true && INITDURDUR==true)
            {
                INITDURDUR = false;
                CloseDB1();
            }
            // One-shot request to hide the form to the tray, carried out on the next tick and then
            // cleared.
            if (AUTOMINIMIZE == true)
            {
                AUTOMINIMIZE = false;
                this.Visible = false;
                notifyIcon1.Visible = true;
            }
        }

        private void tb_HTTPPort_TextChanged(object sender, EventArgs e)
        {
            tb_YayindaOlanPORT.Text = tb_HTTPPort.Text;
        }
        private void tb_YayindaOlanIP_TextChanged(object sender, EventArgs e)
        {
            lb_YayinHTTPAdresi.Text = "http://" + tb_YayindaOlanIP.Text + ":" + tb_YayindaOlanPORT.Text;
        }
        private void tb_YayindaOlanPORT_TextChanged(object sender, EventArgs e)
        {
            lb_YayinHTTPAdresi.Text = "http://" + tb_YayindaOlanIP.Text + ":" + tb_YayindaOlanPORT.Text;
        }
        private void bt_PanelSil_Click_1(object sender, EventArgs e)
        {
            int selectrow = SELECTEDDELPANEL;
            // Deleting is refused only when the grid's single row would be removed.
            if (selectrow == 0 && dgv_PanelListesi.Rows.Count == 1)
            {
                MessageBox.Show("En Az 1 Panel Satırı Bulunmalı. Silme İşlemi Gerçekleştirilemez!...", "MAESTRO portal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                DialogResult dialogResult = MessageBox.Show("Seçili Satırdaki Panel Bilgisi Silinecektir. Bu İşlemde Geri Dönüş Yoktur. Silinen Veriler Kaybolacaktır!... Silme İşlemine Devam Etmek İstiyormusunuz?...", "MAESTRO portal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dialogResult == DialogResult.Yes)
                {
                    DialogResult dialogResult2 = MessageBox.Show("Lütfen Silme İşlemini Yeniden Onaylayınız...", "MAESTRO portal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (dialogResult2 == DialogResult.Yes)
                    {
                        // This method removes only the grid row and touches no file under
                        // PANELDATA.
                        dgv_PanelListesi.Rows[selectrow].Cells[0].Selected = false;
                        dgv_PanelListesi.Rows.RemoveAt(selectrow);
                        CBITEMSRESET();
                        // The previous row is chosen and clamped at 0. Example: deleting row 2 of
                        // 4 selects row 1, and deleting row 0 selects row 0.
                        selectrow = selectrow - 1;
                        if (selectrow < 0) { selectrow = 0; }
                        if (selectrow > 0 && selectrow < cb_Panel.Items.Count)
                        {
                            dgv_PanelListesi.Rows[selectrow].Cells[0].Selected = true;
                            cb_Panel.SelectedIndex = selectrow;
                        }
                        // This is set unconditionally. If the index changes,
                        // cb_Panel_SelectedIndexChanged runs AYARSAKLA and LOADNEWPANEL.
                        cb_Panel.SelectedIndex = selectrow;
                        cb_Panel.Refresh();
                    }
                }
            }
            // These run on every click, including when the delete is refused or cancelled.
            CBITEMSRESET();
            DGVCOLORSRESET();
        }
        private void bt_PanelEkle_Click_1(object sender, EventArgs e)
        {
            // New rows all start as "yeniPANEL". Duplicates are resolved only when a cell edit
            // ends.
            String[] rowstring = { "yeniPANEL" };
            dgv_PanelListesi.Rows.Add(rowstring);
            dgv_PanelListesi.Refresh();
            dgv_PanelListesi.Rows[dgv_PanelListesi.RowCount - 1].Cells[0].Selected = true;
            CBITEMSRESET();
            DGVCOLORSRESET();
        }
        private void bt_PanelOto_Click_1(object sender, EventArgs e)
        {

            DialogResult dialogResult = MessageBox.Show("Mevcut Panel İsimleri Otomatik Olarak Yüklenecek. Mevcut Panel İsimleri Veriler Kaybolacaktır!.. Bu İşlemde Geri Dönüş Yoktur. Devam Etmek İstiyormusunuz?...", "MAESTRO portal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (dialogResult == DialogResult.Yes)
            {
                DialogResult dialogResult2 = MessageBox.Show("Lütfen Otomatik Yükleme İşlemini Yeniden Onaylayınız...", "MAESTRO portal", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dialogResult2 == DialogResult.Yes)
                {
                    // önce kaydet
                    if (cb_Panel.SelectedIndex >= 0)
                    {
                        // AYARSAKLA runs before AUTOLOADPANELS only while a panel is selected, and
                        // again after the reload.
                        AYARSAKLA();
                    }
                    AUTOLOADPANELS();
                    AYARSAKLA();
                }
            }
        }
        private void bt_Aktar_Click_1(object sender, EventArgs e)
        {
            // Does the same as bt_AKTAR_Click.
            AKTARCURRENTSET();
        }

        private void dgv_PanelListesi_CellBeginEdit_1(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Same as dgv_PanelListesi_CellBeginEdit. Keep the two in step.
            SELECTEDPANELNAME = dgv_PanelListesi.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
        }

        /// <summary>
        /// Identical to dgv_PanelListesi_CellEndEdit. A change to one needs the same change in the
        /// other.
        /// </summary>
        private void dgv_PanelListesi_CellEndEdit_1(object sender, DataGridViewCellEventArgs e)
        {
            string currentdir = System.Environment.CurrentDirectory;
            string panelfiledir = currentdir + "\\PANELDATA\\";
            string ENTEREDPANELNAME = dgv_PanelListesi.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            bool ayniIsimVar;
            do
            {
                ayniIsimVar = false;
                for (int i = 0; i < dgv_PanelListesi.RowCount; i++)
                {
                    if (dgv_PanelListesi.Rows[i].Cells[0].Value.ToString().ToUpper() == ENTEREDPANELNAME.ToUpper() && i != e.RowIndex)
                    {
                        ENTEREDPANELNAME = ENTEREDPANELNAME + "2";
                        dgv_PanelListesi.Rows[e.RowIndex].Cells[0].Value = ENTEREDPANELNAME;
                        ayniIsimVar = true;
                        break;
                    }
                }
            } while (ayniIsimVar);
            try
            {
                MoveWithReplace(panelfiledir + SELECTEDPANELNAME + ".xml", panelfiledir + ENTEREDPANELNAME + ".xml");
            }
            catch { }
            for (int i = 0; i < cb_Panel.Items.Count; i++)
            {
                if (cb_Panel.Items[i].ToString() == SELECTEDPANELNAME)
                {
                    cb_Panel.Items[i] = ENTEREDPANELNAME;
                }
            }
            AYARSAKLA();
        }

        private void dgv_PanelListesi_RowEnter_1(object sender, DataGridViewCellEventArgs e)
        {
            // Same as dgv_PanelListesi_RowEnter and feeds SELECTEDDELPANEL.
            SELECTEDDELPANEL = e.RowIndex;
        }

        private void cb_Panel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 (no selection) is skipped. AYARSAKLA is called before LOADNEWPANEL loads
            // the newly chosen index.
            if (cb_Panel.SelectedIndex >= 0)
            {
                AYARSAKLA();
                this.LOADNEWPANEL(cb_Panel.SelectedIndex);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the broadcast URL shown in the label, and any failure is ignored.
                Process.Start(lb_YayinHTTPAdresi.Text);
            }
            catch { }
        }
    }
   
    
}
