/*
 * Holds the instance state that the other parts of the Anapanel form share: fields for selection
 * and status flags, XmlNodeList fields that each hold one named value, one manager field per
 * database provider, a web server reference, and the Windows Forms controls of the form's tab
 * pages. No logic runs here. Until other code assigns them, every reference field is null, every
 * int is 0 and every bool is false.
 */
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Net.Sockets;
using System.Threading;
using System.Management;
using MySql.Data.MySqlClient;
using Oracle.DataAccess.Client;
using System.Xml.Schema;
using ZedGraph;
using FirebirdSql.Data.FirebirdClient;







namespace MAESTROportal
{
    public partial class Anapanel : Form
    {
        /// <summary>
        /// SELECTEDPANEL and the other int fields below start at 0, so code reading them before any
        /// assignment sees 0 rather than an invalid marker.
        /// </summary>
        private int SELECTEDPANEL;


        private int SELECTEDLOGIND;
        private int SELECTEDBLIND;
        /// <summary>
        /// The private bool flags start as false until other code sets them.
        /// </summary>
        private bool LOGDBON;
        private bool LOGLOCKTRY;

        /// <summary>
        /// INITDURDUR is public, unlike the flags around it, so code outside this class can read or
        /// set it.
        /// </summary>
        public bool INITDURDUR;
        private bool AUTOMINIMIZE;


        /// <summary>
        /// Each of these fields holds a whole XmlNodeList, not a single value, so a reader has to
        /// index into the list. A field left unassigned stays null.
        /// </summary>
        public XmlNodeList _PanelName;


        public XmlNodeList _SelectedPanel;


        public XmlNodeList _SelectedIP;


        public XmlNodeList _AutoStart;


        public XmlNodeList _SureklilikModu;


        public XmlNodeList _BroadcastPort;


        public XmlNodeList _VeriYenilemeAraligi;


        public XmlNodeList _BroadcastYontem;


        public XmlNodeList _MaxLogNumber;


        public XmlNodeList _ZamanAraligi;


        public XmlNodeList _VendorInfo;


        public XmlNodeList _DijiNums;


        public XmlNodeList _UcAdi;


        public XmlNodeList _VeriSayisi;


        /// <summary>
        /// The LOG1 group has ten fields: On, ArcOn, Type, Host, Port, DBName, SID, ServerTimeOut,
        /// UName and Password. The LOG2 and LOG3 groups below repeat the same ten suffixes in the
        /// same order, so a field added to one group has no counterpart in the others unless it is
        /// added there too.
        /// </summary>
        public XmlNodeList _LOG1On;


        public XmlNodeList _LOG1ArcOn;


        public XmlNodeList _LOG1Type;


        public XmlNodeList _LOG1Host;


        public XmlNodeList _LOG1Port;


        public XmlNodeList _LOG1DBName;


        public XmlNodeList _LOG1SID;


        public XmlNodeList _LOG1ServerTimeOut;


        public XmlNodeList _LOG1UName;


        public XmlNodeList _LOG1Password;


        public XmlNodeList _LOG2On;


        public XmlNodeList _LOG2ArcOn;


        public XmlNodeList _LOG2Type;


        public XmlNodeList _LOG2Host;


        public XmlNodeList _LOG2Port;


        public XmlNodeList _LOG2DBName;


        public XmlNodeList _LOG2SID;


        public XmlNodeList _LOG2ServerTimeOut;


        public XmlNodeList _LOG2UName;


        public XmlNodeList _LOG2Password;


        public XmlNodeList _LOG3On;


        public XmlNodeList _LOG3ArcOn;


        public XmlNodeList _LOG3Type;


        public XmlNodeList _LOG3Host;


        public XmlNodeList _LOG3Port;


        public XmlNodeList _LOG3DBName;


        public XmlNodeList _LOG3SID;


        public XmlNodeList _LOG3ServerTimeOut;


        public XmlNodeList _LOG3UName;


        public XmlNodeList _LOG3Password;


        /// <summary>
        /// _LOGBASE, _CSVMode and _DBTekTablo have the same base names as the tb_LOGBASE,
        /// cb_CSVMode and cb_DBTekTablo controls declared further down.
        /// </summary>
        public XmlNodeList _LOGBASE;


        public XmlNodeList _CSVMode;


        public XmlNodeList _DBTekTablo;


        public XmlNodeList _WEBPassword;


        public XmlNodeList _Veri;


        public XmlNodeList _NumberOfData;


        /// <summary>
        /// There is one public manager field for each provider: MySQL, Oracle, SQL Server, Firebird
        /// and OLE DB. Each stays null until an instance is created, so callers must check it
        /// before use.
        /// </summary>
        public MYSQLManager MYSQLManagerMAIN;


        public ORACLEManager ORACLEManagerMAIN;


        public SQLSERVERManager SQLSERVERManagerMAIN;


        public FIREBIRDManager FIREBIRDManagerMAIN;


        public OLEDBManager OLEDBManagerMAIN;

        /// <summary>
        /// currentipsettings is a two-dimensional string array. Its size is not fixed here and it
        /// stays null until it is created.
        /// </summary>
        private string[,] currentipsettings;


        public string[] ucnames;


        private HttpWebServer HWS;




        /// <summary>
        /// FCMASTERREPORTEXISTS and LOGGERREPORTEXISTS are public and start as false.
        /// </summary>
        public bool FCMASTERREPORTEXISTS;




        public bool LOGGERREPORTEXISTS;

        private int numberofucs;

        private int SELECTEDDELPANEL;


        private System.ComponentModel.IContainer components;


        private Label label24;


        private ComboBox cb_Panel;


        private TabControl TC_PORTAL;


        private TabPage TP_KontrolPaneli;


        private TabPage TP_VeriTabani;


        private GroupBox gb_Trend;


        /// <summary>
        /// Every control with the suffix 2 (host, dbName, user, timeout, password, port, sid and
        /// cb_db2) is public. Their suffix-1 counterparts are private, except tb_dbName1.
        /// </summary>
        public TextBox tb_host2;


        public TextBox tb_dbName2;


        private Label label39;


        private Label label46;


        private Label label40;


        private Label label45;


        public TextBox tb_user2;


        private Label label44;


        private Label label41;


        public TextBox tb_timeout2;


        public TextBox tb_password2;


        public ComboBox cb_db2;


        private Label label42;


        public TextBox tb_port2;


        public TextBox tb_sid2;


        private Label label43;


        private GroupBox gb_Arsiv;


        private CheckBox cb_DBTekTablo;


        private CheckBox cb_CSVMode;


        /// <summary>
        /// tb_LOGBASE is public, while the two check boxes declared just before it are private.
        /// </summary>
        public TextBox tb_LOGBASE;


        private Label label59;


        private GroupBox gb_CanliVeri;


        private TextBox tb_port1;


        private Label label47;


        private TextBox tb_sid1;


        private Label label48;


        private Label label54;


        public TextBox tb_dbName1;


        private TextBox tb_host1;


        private Label label49;


        private Label label53;


        private ComboBox cb_db1;


        private TextBox tb_user1;


        private Label label50;


        private Label label52;


        private TextBox tb_timeout1;


        private TextBox tb_password1;


        private Label label51;


        private TabPage TP_Veriler;


        /// <summary>
        /// dgv_VeriView, dgv_LOG and dgv_BlockList are public grids, so code outside the form can
        /// reach their rows directly.
        /// </summary>
        public DataGridView dgv_VeriView;


        private Button bt_Durdur;


        private Button bt_Baslat;


        private TabPage TP_Hakkinda;


        private Panel panel4;


        private Label lb_Surum;


        private Label lb_HHS;


        private Button bt_GotoHTTP;


        private TextBox tb_VendorHTTP;


        private TextBox tb_Gelistiren;


        private TextBox tb_VendorEMAIL;


        private PictureBox pb_VendorIcon;


        public ListBox lb_CommLog;


        private TextBox tb_Message;


        private Button bt_Sakla;


        private Button button4;


        private Button bt_kapat;


        private NotifyIcon notifyIcon1;


        /// <summary>
        /// The timers are declared with their full name because System.Threading is also imported.
        /// That namespace has its own Timer type, so the bare name would be ambiguous.
        /// </summary>
        private System.Windows.Forms.Timer timer1;


        /// <summary>
        /// pn_db1 and pn_ar1 are declared as Button, not Panel, despite their prefix.
        /// </summary>
        public Button pn_db1;


        private ContextMenu contextMenu1;


        private System.Windows.Forms.Timer timer2;


        private TabPage TP_Log;


        public DataGridView dgv_LOG;


        private Button bt_Temizle;


        private Button bt_Sil;


        private Label label8;


        public TextBox tb_MaxLogNumber;


        private Button bt_LOGSAKLA;


        /// <summary>
        /// UC, VeriID, Veri and Deger are columns of a DataGridView, declared in this order next to
        /// each other.
        /// </summary>
        private DataGridViewTextBoxColumn UC;


        private DataGridViewTextBoxColumn VeriID;


        private DataGridViewTextBoxColumn Veri;


        private DataGridViewTextBoxColumn Deger;


        public Button pn_ar1;


        private PictureBox pictureBox2;


        private PictureBox pictureBox4;


        private PictureBox pictureBox3;


        public DataGridView dgv_BlockList;


        /// <summary>
        /// LOGIP, LOGZiyaretNo, LOGSonZiyaret and LOGYanlisSifreNo are four text columns declared
        /// in sequence, following dgv_BlockList.
        /// </summary>
        private DataGridViewTextBoxColumn LOGIP;


        private DataGridViewTextBoxColumn LOGZiyaretNo;


        private DataGridViewTextBoxColumn LOGSonZiyaret;


        private DataGridViewTextBoxColumn LOGYanlisSifreNo;


        private Button button2;


        private Button button1;


        private Label label11;


        private Label label10;


        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;


        private Label lb_TimeNow;


        private System.Windows.Forms.Timer timer3;


        private Label label14;


        private Label label12;


        private TextBox tb_YayindaOlanIP;


        public TextBox tb_YayindaOlanPORT;


        private Label label13;


        private TabPage TP_Ayarlar;


        private CheckBox cb_SureklilikModu;


        private CheckBox cb_AutoStart;


        private GroupBox gb_NetworkAyarlari;


        /// <summary>
        /// tb_IP is a public ComboBox, not a TextBox, so it is used through ComboBox members
        /// despite its prefix.
        /// </summary>
        public ComboBox tb_IP;


        private TextBox tb_VarsayilanAgGecidi;


        private Label label1;


        private TextBox tb_AgMaskesi;


        private Label label2;


        private Label label34;


        private GroupBox gb_VeriAyarlari;


        /// <summary>
        /// cb_ZamanAraligi, tb_YenilemeAraligi, tb_WebPassword and tb_HTTPPort are public, while
        /// most of their neighbouring labels and controls are private.
        /// </summary>
        public ComboBox cb_ZamanAraligi;


        private Label label9;


        private Label label7;


        public TextBox tb_YenilemeAraligi;


        private Label label6;


        private GroupBox gb_WEBSunucuAyarlari;


        public TextBox tb_WebPassword;


        private Label label5;


        private ComboBox cb_HTTPYontem;


        private Label label4;


        public TextBox tb_HTTPPort;


        private Label label3;


        private Button bt_Aktar;


        private Button bt_PanelOto;


        private Button bt_PanelSil;


        private Button bt_PanelEkle;


        private DataGridView dgv_PanelListesi;


        private DataGridViewTextBoxColumn PanelAdi;


        /// <summary>
        /// lb_YayinHTTPAdresi is a TextBox, not a Label, despite its prefix.
        /// </summary>
        private TextBox lb_YayinHTTPAdresi;


        private PictureBox pictureBox1;


        /// <summary>
        /// cb_DijiNums is public and shares its base name with the _DijiNums node-list field.
        /// </summary>
        public ComboBox cb_DijiNums;


        private Label label15;


        private Panel panel1;


        private Button button3;

        /// <summary>
        /// ACTIVEID starts at 0, like the other int fields.
        /// </summary>
        private int ACTIVEID;

        /// <summary>
        /// dslive is a DataSet and stays null until one is created.
        /// </summary>
        private System.Data.DataSet dslive;

        private EncDec encdec1;
}
}
