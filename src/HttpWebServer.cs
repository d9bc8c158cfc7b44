/*
 * Runs a small web server on a background thread. It serves a password login page, a unit menu, a
 * live value table built from the main panel's data grid, trend graph pages, and static HTML and
 * image files from a ROOT folder beside the working directory. The constructor copies its settings
 * from the Anapanel form and then starts the listener thread. OnRequest handles every request:
 * GETs serve files or the login page, while POSTs parse form fields, compare the password and pass
 * through UpdateLOGStatus, which counts accesses and failures per IP in the form's log grid and
 * can add the IP to the block grid. Grid and list-box changes made off the form's thread are
 * marshalled with Control.Invoke through the private delegate types. Pages are built as strings,
 * Turkish letters become numeric entities, and the result is sent as ASCII bytes.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using HttpServer;
using HttpServer.Headers;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Drawing;

namespace MAESTROportal
{
	/// <summary>
	/// Holds the listener, the settings captured from the main panel form, and all page builders
	/// and log-table helpers used by OnRequest.
	/// </summary>
	class HttpWebServer
	{
		/// <summary>
		/// Thread that runs StartListenServer; Close aborts it.
		/// </summary>
		Thread thread;

		/// <summary>
		/// Copied from the form at construction; PUBLISHTABLO reads the refresh text box directly
		/// instead of this copy.
		/// </summary>
		public string YenilemeAraligi;

		/// <summary>
		/// These delegates wrap the UI-updating methods below so code on another thread can run
		/// them on the form's thread via Invoke. Each takes one string that the target method
		/// parses.
		/// </summary>
		delegate void InsertMESSLISTBOX(string INMES);

		delegate void InsertLOGTABLEROW(string INROW);

		delegate void InsertBLOCKTABLEROW(string BLOCKTABLEROW);

		delegate void DeleteLOGTABLEROW(string DELROW);

		/// <summary>
		/// The string passed through this delegate uses the SetLOGTABLE format
		/// "row;ip;count;time;failures", where an empty field leaves that cell unchanged.
		/// </summary>
		delegate void SetLOGTABLEVALUES(string INVALUES);

		delegate void DurdurAnapanelProcesses();

		/// <summary>
		/// The single main panel form. Every grid, list box and setting this class reads or writes
		/// belongs to it.
		/// </summary>
		Anapanel anapanel1;

		/// <summary>
		/// Compared verbatim with the decoded grs form field. It is also written into hidden grs
		/// inputs on the menu and table pages, so later POSTs from those pages pass the check
		/// without retyping.
		/// </summary>
		public string PasswordText = "";

		public string IPText = "";

		public string HTTPPortText = "";

		/// <summary>
		/// Lowercased text of the time-range combo, handed to GraphMaker for every graph.
		/// </summary>
		public string selaralik = "";

		/// <summary>
		/// Folder that static HTML and image requests are resolved against. Generated graphs are
		/// written to its IMAGES subfolder.
		/// </summary>
		public string RootDir = "";

		HttpServer.HttpListener listener;

		/// <summary>
		/// Set by OnRequest to the full path of the most recently generated graph image.
		/// </summary>
		string FileToDelete = "";

		string CurrentDir = "";

		/// <summary>
		/// Row background colours for the value table, indexed by unit number. With 32 entries,
		/// unit numbers must be 0 to 31.
		/// </summary>
		public string[] DGColorTable = new string[32];

		string sPhysicalFilePath = "";

		/// <summary>
		/// One-letter file-name prefix for the digit images chosen on the form. An empty string
		/// means values are shown as plain text.
		/// </summary>
		public string digitarastring = "";

		/// <summary>
		/// All settings are read from the form before the thread starts, so the running server uses
		/// the values present at construction.
		/// </summary>
		public HttpWebServer()
		{
			RootDir = Environment.CurrentDirectory + "\\ROOT";
			
			// Build the background color table
			DGColorTable[0] = "#FFFFCC";
			DGColorTable[1] = "#FFCCCC";
			DGColorTable[2] = "#CCFFFF";
			DGColorTable[3] = "#CCFFCC";
			DGColorTable[4] = "#CC99FF";
			DGColorTable[5] = "#FFFF00";
			DGColorTable[6] = "#FFCC99";
			DGColorTable[7] = "#99FF99";
			DGColorTable[8] = "#99CCFF";
			DGColorTable[9] = "#CCCCFF";
			DGColorTable[10] = "#33CCFF";
			DGColorTable[11] = "#00FFCC";
			DGColorTable[12] = "#FFCC00";
			DGColorTable[13] = "#FF9999";
			DGColorTable[14] = "#66FFFF";
			DGColorTable[15] = "#CCFF66";
			DGColorTable[16] = "#CCCC00";
			DGColorTable[17] = "#FF9999";
			DGColorTable[18] = "#66FFCC";
			DGColorTable[19] = "#33FFFF";
			DGColorTable[20] = "#6699FF";
			DGColorTable[21] = "#9999CC";
			DGColorTable[22] = "#00FF00";
			DGColorTable[23] = "#CCCC33";
			DGColorTable[24] = "#FF66FF";
			DGColorTable[25] = "#00FF00";
			DGColorTable[26] = "#CCFF33";
			DGColorTable[27] = "#FF9933";
			DGColorTable[28] = "#33FF99";
			DGColorTable[29] = "#00CCFF";
			DGColorTable[30] = "#00FFCC";
			DGColorTable[31] = "#FF9966";
			
			// Later fields and StartListenServer all depend on this form instance being set first.
			anapanel1 = AnapanelInstance.AnapanelInstanceGet;

			// Maps the selected colour item to the prefix letter of its digit image set. "none"
			// and any unlisted item give an empty prefix. A combo with no selection throws here,
			// because SelectedItem is null.
			string dignum = anapanel1.cb_DijiNums.SelectedItem.ToString();
			if (dignum == "none")
				digitarastring = "";
			else if (dignum == "mavi")
				digitarastring = "b";
			else if (dignum == "siyah")
				digitarastring = "k";
			else if (dignum == "sarı")
				digitarastring = "l";
			else if (dignum == "kırmızı1")
				digitarastring = "d";
			else if (dignum == "kırmızı2")
				digitarastring = "p";
			else if (dignum == "kırmızı3")
				digitarastring = "x";
			else if (dignum == "yeşil1")
				digitarastring = "f";
			else if (dignum == "yeşil2")
				digitarastring = "u";
			else if (dignum == "beyaz1")
				digitarastring = "g";
			else if (dignum == "beyaz2")
				digitarastring = "j";
			else
				digitarastring = "";
			
			
			
			IPText = anapanel1.tb_IP.Text;
			HTTPPortText = anapanel1.tb_HTTPPort.Text;
			PasswordText = anapanel1.tb_WebPassword.Text;
			YenilemeAraligi = anapanel1.tb_YenilemeAraligi.Text;
			// Lowercased here so GraphMaker always receives a lower-case range name.
			selaralik = anapanel1.cb_ZamanAraligi.SelectedItem.ToString().ToLower();
			CurrentDir = Environment.CurrentDirectory;
			LBMESSAGE("Web Sunucusu Başlatıldı...");
			// Started last so every field the listener uses is already filled.
			thread = new Thread(new ThreadStart(StartListenServer));
			thread.Start();
		}
		#region                              STANDART PAGE FUNCTIONS
		/// <summary>
		/// Reads a text file line by line and rejoins the lines with CRLF, so the result always
		/// ends in CRLF even if the file did not. A missing file returns the 404 text as the page
		/// body. Either result passes through TURKISHALPHABET.
		/// </summary>
		public string ReadStrFile(string filnam)
		{
			string inpfeed = "";
			if (File.Exists(filnam))
			{
				StreamReader strrdr = File.OpenText(filnam);
				string temprd = null;
				while ((temprd = strrdr.ReadLine()) != null)
				{
					// Builds the result by repeated concatenation, so the cost grows with the
					// square of the file size.
					inpfeed = inpfeed + temprd + "\r\n";
				}
				strrdr.Close();
			}
			else
				inpfeed = "HTTP/1.0 404 Dosya Bulunamadı...";

			return TURKISHALPHABET(inpfeed);
		}
		/// <summary>
		/// Returns the raw bytes of an image file. A missing file returns the ASCII bytes of the
		/// 404 text instead, which is still written as the response body.
		/// </summary>
		public byte[] ReadImgFile(string filnam)
		{
			byte[] inpfeed = null;
			if (File.Exists(filnam))
			{
				inpfeed = File.ReadAllBytes(filnam);
			}
			else
				inpfeed = BinaryTextWrite("HTTP/1.0 404 Dosya Bulunamadı...");

			return inpfeed;
		}

		public string TURKISHALPHABET(string infeed)
		{
			infeed = infeed.Replace("İ", "&#304;");
			infeed = infeed.Replace("ı", "&#305;");

			infeed = infeed.Replace("Ö", "&#214;");
			infeed = infeed.Replace("ö", "&#246;");

			infeed = infeed.Replace("Ü", "&#220;");
			infeed = infeed.Replace("ü", "&#252;");

			infeed = infeed.Replace("Ç", "&#199;");
			infeed = infeed.Replace("ç", "&#231;");

			infeed = infeed.Replace("Ğ", "&#286;");
			infeed = infeed.Replace("ğ", "&#287;");

			infeed = infeed.Replace("Ş", "&#350;");
			infeed = infeed.Replace("ş", "&#351;");

			infeed = infeed.Replace("©", "&#169;");

			return infeed;
		}

		/// <summary>
		/// Creates and starts the listener on the configured IP and port with a backlog of 5. After
		/// Start, requests arrive through the RequestReceived event, possibly on threads other than
		/// the form's. Any failure, such as unparsable IP text, a non-numeric port or a bind error,
		/// is logged, the main panel's processes are stopped, and the server is closed.
		/// </summary>
		public void StartListenServer()
		{
			try
			{
				listener = HttpServer.HttpListener.Create(IPAddress.Parse(IPText), Convert.ToInt32(HTTPPortText));
				// Subscribed before Start so no request is missed.
				listener.RequestReceived += OnRequest;
				listener.Start(5);
			}
			catch (Exception e)
			{
				LBMESSAGE("HATA :" + e.ToString());
				LBMESSAGE("WEB Sunucusu Hatası...");
				// DURDURPROCESS is run on the form's thread, through DurdurAnaPro when needed.
				if (anapanel1.InvokeRequired)
				{
					DurdurAnapanelProcesses ddi = new DurdurAnapanelProcesses(DurdurAnaPro);
					anapanel1.Invoke(ddi);
				}
				else
					anapanel1.DURDURPROCESS();
				// Close aborts the thread it is called on, so nothing after this call runs on the
				// listener thread.
				Close();
			}
		}

		/// <summary>
		/// Target of the DurdurAnapanelProcesses delegate, letting the form's thread call
		/// DURDURPROCESS.
		/// </summary>
		public void DurdurAnaPro()
		{
			anapanel1.DURDURPROCESS();
		}

		/// <summary>
		/// Stops the listener if it was created, logs the stop, and aborts the listener thread if
		/// one exists.
		/// </summary>
		public void Close()
		{
			if (listener != null)
				listener.Stop();

			LBMESSAGE("Web Sunucusu Durduruldu...");
			if(thread!=null)
			thread.Abort();
		}
		/// <summary>
		/// Adds a line to the form's communication list box, newest at the top. Off the form's
		/// thread it goes through SetMESSLB, which stamps only HH:mm:ss. On the form's thread it
		/// stamps the full DateTime.Now text, so the stamp format depends on the calling thread.
		/// </summary>
		void LBMESSAGE(string MessageText)
		{
			if (anapanel1.lb_CommLog.InvokeRequired)
			{
				InsertMESSLISTBOX imi = new InsertMESSLISTBOX(SetMESSLB);
				anapanel1.lb_CommLog.Invoke(imi, new object[] { MessageText });
			}
			else
			{
				// Once the list holds more than 500 items, it is emptied completely rather than
				// trimmed.
				if (anapanel1.lb_CommLog.Items.Count > 500)
					anapanel1.lb_CommLog.Items.Clear();

				anapanel1.lb_CommLog.Items.Insert(0, DateTime.Now.ToString() + ": " + MessageText);
			}
		}

		/// <summary>
		/// Turns a numeric string into a run of digit image tags from the chosen set. With an empty
		/// prefix the input is returned unchanged and is not lowercased.
		/// </summary>
		public string ReplaceDigNums(string instr,string digitarastring)
		{
			if (digitarastring != "")
			{ 
				// Lowercasing first means both 'E' and 'e' are treated as the exponent letter.
				instr = instr.ToLower();

				// A comma decimal separator is normalised to a dot, so both show the same dot
				// image.
				instr = instr.Replace(",", ".");

				// The exponent is parked as EEE and only turned into a tag after the dot step. The
				// dot is replaced before any tag with ".gif" is inserted, so those tag extensions
				// are not replaced again. Example: "-1,5e3" becomes "-1.5EEE3", then the dot,
				// minus and E tags are inserted, then the digits 1, 5 and 3.
				instr = instr.Replace("e", "EEE");
				instr = instr.Replace(".", "<img src=\"IMAGES/DIGITS/" + digitarastring + "DOT.gif\" alt=\".\" />");
				instr = instr.Replace("-", "<img src=\"IMAGES/DIGITS/" + digitarastring + "MINUS.gif\" alt=\"-\" />");
				instr = instr.Replace("EEE", "<img src=\"IMAGES/DIGITS/" + digitarastring + "E.gif\" alt=\"E\" />");

				// Each digit tag contains only its own digit, and each digit is replaced exactly
				// once, so later digit replacements never touch earlier tags.
				instr = instr.Replace("1", "<img src=\"IMAGES/DIGITS/" + digitarastring + "1.gif\" alt=\"1\" />");
				instr = instr.Replace("2", "<img src=\"IMAGES/DIGITS/" + digitarastring + "2.gif\" alt=\"2\" />");
				instr = instr.Replace("3", "<img src=\"IMAGES/DIGITS/" + digitarastring + "3.gif\" alt=\"3\" />");
				instr = instr.Replace("4", "<img src=\"IMAGES/DIGITS/" + digitarastring + "4.gif\" alt=\"4\" />");
				instr = instr.Replace("5", "<img src=\"IMAGES/DIGITS/" + digitarastring + "5.gif\" alt=\"5\" />");
				instr = instr.Replace("6", "<img src=\"IMAGES/DIGITS/" + digitarastring + "6.gif\" alt=\"6\" />");
				instr = instr.Replace("7", "<img src=\"IMAGES/DIGITS/" + digitarastring + "7.gif\" alt=\"7\" />");
				instr = instr.Replace("8", "<img src=\"IMAGES/DIGITS/" + digitarastring + "8.gif\" alt=\"8\" />");
				instr = instr.Replace("9", "<img src=\"IMAGES/DIGITS/" + digitarastring + "9.gif\" alt=\"9\" />");
				instr = instr.Replace("0", "<img src=\"IMAGES/DIGITS/" + digitarastring + "0.gif\" alt=\"0\" />");
			}

			return instr;
		}
		#endregion

		#region                                         *** PAGE CODES ***
		/// <summary>
		/// Builds the login page. Its form posts the password field grs to index.htm, which
		/// OnRequest answers with the menu page when the password matches.
		/// </summary>
		public string PUBLISHINITPAGE()
		{
			string retstring = "";

			retstring = retstring + "<META content=\"text/html; charset=utf-8\" http-equiv=content-type><LINK \r\n";
			retstring = retstring + "rel=\"SHORTCUT ICON\" href=\"IMAGES/maestropostal.ico\">\r\n";
			retstring = retstring + "<HTML><HEAD><TITLE>ZallaVio - Web Arabirimi</TITLE>\r\n";
			retstring = retstring + "<script Language=\"JavaScript\">\r\n";
			retstring = retstring + "var MaestroPics = new Array (\"IMAGES/login_bottom.gif\", \"IMAGES/login_downmain.gif\",\r\n";
			retstring = retstring + "                             \"IMAGES/login_lefttop.gif\", \"IMAGES/login_righttop.gif\",\r\n";
			retstring = retstring + "                             \"IMAGES/main_bg.gif\", \"IMAGES/transparent.gif\",  \r\n";
			retstring = retstring + "                             \"IMAGES/login_top.gif\", \"IMAGES/login_topdown.gif\", \r\n";
			retstring = retstring + "                             \"IMAGES/login_topseperator.gif\", \"IMAGES/logo.gif\" );\r\n";
			retstring = retstring + "function preload_images()\r\n";
			retstring = retstring + "{\r\n";
			retstring = retstring + "	var images = new Array;\r\n";
			retstring = retstring + "	for (var pic_num=0; pic_num<MaestroPics.length; pic_num++)\r\n";
			retstring = retstring + "	{\r\n";
			retstring = retstring + "		images[pic_num] = new Image();\r\n";
			retstring = retstring + "		images[pic_num].src = MaestroPics[pic_num];\r\n";
			retstring = retstring + "	}\r\n";
			retstring = retstring + "}\r\n";
			retstring = retstring + "</script>\r\n";
			retstring = retstring + "<STYLE type=text/css>BODY \r\n";
			retstring = retstring + "{FONT-FAMILY: Tahoma, Verdana, Arial; FONT-SIZE: 9pt}\r\n";
			retstring = retstring + ".failed {TEXT-ALIGN: center; COLOR: #ff0000; FONT-WEIGHT: bold}\r\n";
			retstring = retstring + "FORM {DISPLAY: inline}\r\n";
			retstring = retstring + "</STYLE>\r\n";
			retstring = retstring + "</HEAD>\r\n";
			retstring = retstring + "<BODY onload=\"javascript:preload_images();\" \r\n";
			retstring = retstring + "background=\"IMAGES/main_bg.gif\" aLink=\"white\" \r\n";
			retstring = retstring + "text=\"white\" vLink=\"white\" link=\"white\">\r\n";
			retstring = retstring + "<TABLE border=\"0\" cellSpacing=\"0\" cellPadding=\"4\" width=\"100%\" align=\"center\" \r\n";
			retstring = retstring + "height=\"100%\"><TBODY><TR><TD vAlign=\"middle\" align=\"center\">\r\n";
			retstring = retstring + "<TABLE border=\"0\" cellSpacing=\"0\" cellPadding=0 width=407 align=center>\r\n";
			retstring = retstring + "<TBODY><TR><TD style=\"HEIGHT: 12px\" height=\"12\" background=\"IMAGES/login_top.gif\"></TD></TR>\r\n";
			retstring = retstring + "<TR><TD height=\"300\"><TABLE border=\"0\" cellSpacing=\"0\" cellPadding=\"0\" width=\"100%\" align=\"center\" height=\"100%\">\r\n";
			retstring = retstring + "<TBODY><TR><TD background=\"IMAGES/login_lefttop.gif\" width=\"4\">\r\n";
			retstring = retstring + "<IMG border=0 alt=\"\" src=\"IMAGES/transparent.gif\" width=\"1\" height=\"1\"></TD>\r\n";
			retstring = retstring + "<TD background=\"IMAGES/login_topdown.gif\" align=\"center\">\r\n";
			retstring = retstring + "<TABLE border=\"0\" cellSpacing=\"0\" cellPadding=\"0\" width=\"100%\" align=center height=\"100%\">\r\n";
			retstring = retstring + "<TBODY><TR><TD align=\"center\">\r\n";
			retstring = retstring + "<IMG src=\"IMAGES/logo.gif\" width=\"346\" height=\"174\"></TD></TR>\r\n";
			retstring = retstring + "<TR><TD height=\"50\" align=\"center\"><FONT face=\"Tahoma\" size=\"2\"><B>Web Arabirimi</B> | Oturum Aç</FONT>\r\n";
			retstring = retstring + "</TD></TR></TBODY></TABLE></TD>\r\n";
			retstring = retstring + "<TD background=\"IMAGES/login_righttop.gif\" width=\"5\">\r\n";
			retstring = retstring + "<IMG border=0 alt=\"\" src=\"IMAGES/transparent.gif\" width=\"1\" height=\"1\"> \r\n";
			retstring = retstring + "</TD></TR></TBODY></TABLE></TD></TR>\r\n";
			retstring = retstring + "<TR><TD style=\"HEIGHT: 3px\" height=\"3\" background=\"IMAGES/login_topseperator.gif\"></TD></TR>\r\n";
			retstring = retstring + "<TR><TD height=\"130\"><TABLE border=\"0\" cellSpacing=\"0\" cellPadding=\"0\" width=\"100%\" align=\"center\" height=\"100%\">\r\n";
			retstring = retstring + "<TBODY><TR><TD background=\"IMAGES/login_lefttop.gif\" width=\"4\">\r\n";
			retstring = retstring + "<IMG border=\"0\" alt=\"\" src=\"IMAGES/transparent.gif\" width=\"1\" height=\"1\"></TD>\r\n";
			retstring = retstring + "<TD background=\"IMAGES/login_downmain.gif\" align=\"center\">\r\n";
			retstring = retstring + "<FORM method=\"post\" name=\"login\" action=\"index.htm\"><FONT style=\"FONT-SIZE: 10pt\" face=\"Tahoma\"><BR></FONT>\r\n";
			retstring = retstring + "<FONT face=\"Tahoma\" size=\"2\">Parolanızı Buraya Giriniz:</FONT><FONT style=\"FONT-SIZE: 10pt\" face=\"Tahoma\"><BR><BR></FONT>\r\n";
			retstring = retstring + "<FONT face=\"Tahoma\" size=\"1\">\r\n";
			retstring = retstring + "<INPUT style=\"BORDER-BOTTOM: black 1px; BORDER-LEFT: black 1px; BORDER-TOP: black 1px; BORDER-RIGHT: black 1px\" maxLength=\"12\" size=\"37\" type=\"password\" name=\"grs\"></FONT>\r\n";
			retstring = retstring + "<FONT style=\"FONT-SIZE: 10pt\" face=\"Tahoma\"><BR><BR></FONT>\r\n";
			retstring = retstring + "<FONT face=\"Tahoma\" size=\"1\"><INPUT value=\"Şimdi Oturum Aç\" type=\"submit\"></FONT><FONT style=\"FONT-SIZE: 10pt\" face=\"Tahoma\"><BR></FONT></TD>\r\n";
			retstring = retstring + "<TD background=\"IMAGES/login_righttop.gif\" width=\"5\">\r\n";
			retstring = retstring + "<IMG border=\"0\" alt=\"\" src=\"IMAGES/transparent.gif\" width=\"1\" height=\"1\"> \r\n";
			retstring = retstring + "</TD></TR></TBODY></TABLE></TD></TR><TR>\r\n";
			retstring = retstring + "<TD style=\"HEIGHT: 12px\" height=12 background=\"IMAGES/login_bottom.gif\"></TD></TR></TBODY></TABLE></TD></TR></TBODY></TABLE></FORM></BODY></HTML>\r\n";

			return TURKISHALPHABET(retstring);
		}

		/// <summary>
		/// Page returned for a POST whose password does not match. Its single button goes back in
		/// the browser history.
		/// </summary>
		public string PUBLISHHATALISIFRE()
		{
			string retstring = "";

			retstring = retstring + "<html><meta http-equiv=\"content-type\" content=\"text/html;charset=utf-8\"/><head>\r\n";
			retstring = retstring + "<TITLE>ZallaVio - Web Arabirimi</TITLE></head>\r\n";
			retstring = retstring + "<body topmargin=\"24\" leftmargin=\"6\" bgcolor=\"#FFFFFF\" background=\"IMAGES/main_bg.gif\">\r\n";
			retstring = retstring + "<form method=\"post\" name=login action=\"\">\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">\r\n";
			retstring = retstring + "<img src=\"IMAGES/maestroportal.gif\" alt=\"MAESTROportal portal\"/>\r\n";
			retstring = retstring + "</p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\"><b>\r\n";
			retstring = retstring + "<font face=\"Arial\" size=\"2\">Hatalı Şifre.</font></b></p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">\r\n";
			retstring = retstring + "<input type=\"button\" value=\"GERİ GİT\" onclick=\"history.go(-1);return false;\" /></p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">&nbsp;</p>\r\n";
			retstring = retstring + "</form>\r\n";
			retstring = retstring + "<p align=\"center\"><span lang=\"en\"><font size=\"1\">©</font></span><font size=\"1\">\r\n";
			retstring = retstring + " ZallaVio " + DateTime.Now.Year.ToString() + "</font></p></body></html>\r\n";

			return TURKISHALPHABET(retstring);
		}

		/// <summary>
		/// Builds a page that shows the logger report above the master report. Each report is read
		/// as lines joined with no separator. When the report is flagged absent, its file is
		/// missing, or reading fails, a fixed message is shown instead.
		/// </summary>
		public string PUBLISHMAESTROREPORT()
		{
			string retstr = "";
			string logstr = "";
			if (anapanel1.FCMASTERREPORTEXISTS)
			{
				if (File.Exists(anapanel1.FCMASTERREPORTPATH))
				{
					try
					{
						StreamReader rep = new System.IO.StreamReader(anapanel1.FCMASTERREPORTPATH);
						string temp;
						while ((temp = rep.ReadLine()) != null)
						{
							retstr = retstr + temp;
						}
					}
					catch
					{
						retstr = "FCMASTER Raporu Okuma Hatası!...";
					}
				}
				else
				{
					retstr = "FCMASTER Raporu Bulunamadı!...";
				}
			}
			else
			{
				retstr = "FCMASTER Raporu Mevcut Değil!...";
			}
			if (anapanel1.LOGGERREPORTEXISTS)
			{
				if (File.Exists(anapanel1.LOGGERREPORTPATH))
				{
					try
					{
						StreamReader rep = new System.IO.StreamReader(anapanel1.LOGGERREPORTPATH);
						string temp;
						while ((temp = rep.ReadLine()) != null)
						{
							logstr = logstr + temp;
						}
					}
					catch
					{
						logstr = "LOGGER Raporu Okuma Hatası!...";
					}
				}
				else
				{
					logstr = "LOGGER Raporu Bulunamadı!...";
				}
			}
			else
			{
				logstr = "LOGGER Raporu Mevcut Değil!...";
			}
			// The report files mark line breaks with "*****", and these become HTML <br> tags
			// here.
			retstr = retstr.Replace("*****", "<br>");
			logstr = logstr.Replace("*****", "<br>");
			string retstring = "";

			retstring = retstring + "<html><meta http-equiv=\"content-type\" content=\"text/html;charset=utf-8\"/><head>\r\n";
			retstring = retstring + "<TITLE>ZallaVio - Web Arabirimi</TITLE></head>\r\n";
			retstring = retstring + "<body topmargin=\"24\" leftmargin=\"6\" bgcolor=\"#FFFFFF\" background=\"IMAGES/main_bg.gif\">\r\n";
			retstring = retstring + "<form method=\"post\" name=login action=\"\">\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">\r\n";
			retstring = retstring + "<img src=\"IMAGES/maestroportal.gif\" alt=\"MAESTROportal portal\"/>\r\n";
			retstring = retstring + "</p>\r\n";
			retstring = retstring + "<br><br>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\"><b>\r\n";
			retstring = retstring + "<font face=\"Arial\" size=\"1\">" + logstr + "</font>\r\n";
			retstring = retstring + "<br><br>";
			retstring = retstring + "<font face=\"Arial\" size=\"1\">" + retstr + "</font></b></p>\r\n";
			retstring = retstring + "<br><br>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">\r\n";
			retstring = retstring + "<input type=\"button\" value=\"GERİ GİT\" onclick=\"history.go(-1);return false;\" /></p>\r\n";
			retstring = retstring + "<br><br>\r\n";
			retstring = retstring + "<br><br>\r\n";
			retstring = retstring + "</form>\r\n";
			retstring = retstring + "<p align=\"center\"><span lang=\"en\"><font size=\"1\">©</font></span><font size=\"1\">\r\n";
			retstring = retstring + " ZallaVio " + DateTime.Now.Year.ToString() + "</font></p></body></html>\r\n";

			return TURKISHALPHABET(retstring);
		}

		/// <summary>
		/// Builds the unit menu. It posts to data.htm with the password in a hidden grs field. Each
		/// unit button is named "LIST;n" with n one above its ucnames index; "LIST;0" selects all
		/// units and "LIST;-1" selects the status report. OnRequest reads n back as ucno.
		/// </summary>
		public string PUBLISHARASAYFA()
		{
			string retstring = "";

			retstring = retstring + "<html><meta http-equiv=\"content-type\" content=\"text/html;charset=utf-8\"/>\r\n";
			retstring = retstring + "<head><TITLE>ZallaVio - Web Arabirimi</TITLE></head>\r\n";
			retstring = retstring + "<body topmargin=\"24\" leftmargin=\"6\" bgcolor=\"#FFFFFF\" background=\"IMAGES/main_bg.gif\">\r\n";
			retstring = retstring + "<form method=\"post\" name=\"data\" action=\"data.htm\" style=\"display:inline\">\r\n";
			retstring = retstring + "<input  type=\"hidden\" type=\"password\" name=\"grs\" value=\"" + PasswordText + "\" size=\"50\"></font></p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">\r\n";
			retstring = retstring + "<img src=\"IMAGES/maestroportal.gif\" alt=\"MAESTROportal portal\"/>\r\n";
			retstring = retstring + "</p>\r\n";
			retstring = retstring + "<br><br>";
			retstring = retstring + "<br><br>";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\"><font face=\"Arial\" SIZE=\"2\">Lütfen Uç Seçiniz</font></p>\r\n";
			retstring = retstring + "<p align=\"center\">\r\n";
         
			// Example: with ucnames holding two entries, the buttons are LIST;1 and LIST;2,
			// followed by LIST;0.
			for (int s = 0; s < anapanel1.ucnames.Length; s++)
				retstring = retstring + "<input type=\"submit\" style=\"text-align: center; font-family: Arial Narrow; font-size: 10pt; color: #008080; border: 0px dotted #FFFFFF; background-color:transparent; font-weight:bold\" name=\"LIST;" + (s + 1) + "\" value=\"" + anapanel1.ucnames[s] + "\"><br>\r\n";
			retstring = retstring + "<input type=\"submit\" style=\"text-align: center; font-family: Arial Narrow; font-size: 10pt; color: #008080; border: 0px dotted #FFFFFF; background-color:transparent; font-weight:bold\" name=\"LIST;0\" value=\"HEPSİ\"><br>\r\n";
			retstring = retstring + "<br><br>\r\n";
			retstring = retstring + "<input type=\"submit\" style=\"text-align: center; font-family: Arial Narrow; font-size: 8pt; color: #008080; border: 0px dotted #FFFFFF; background-color:transparent\" name=\"LIST;-1\" value=\"MAESTRO Status Report\"><br>\r\n";
			retstring = retstring + "</p>\r\n";
			retstring = retstring + "<p align=\"center\"><span lang=\"en\"><font size=\"1\">©</font></span><font size=\"1\">\r\n";
			retstring = retstring + " ZallaVio " + DateTime.Now.Year.ToString() + "</font></p></form></body></html>\r\n";
			
			return TURKISHALPHABET(retstring);
		}

		/// <summary>
		/// Converts the string to ASCII bytes, so any non-ASCII character left in it is sent as
		/// '?'.
		/// </summary>
		public byte[] BinaryTextWrite(string inpstring)
		{
			return System.Text.Encoding.ASCII.GetBytes(inpstring);
		}

		/// <summary>
		/// Builds a page that stamps the current time and date and shows the generated graph
		/// IMAGES/imgfilename at 600 by 320.
		/// </summary>
		public string PUBLISHGRAPH(string imgfilename)
		{
			string retstring = "";

			DateTime localDate = DateTime.Now;

			retstring = retstring + "<html><head><meta http-equiv=\"content-type\" content=\"text/html;charset=utf-8\" />\r\n";
			retstring = retstring + "<TITLE>ZallaVio - Web Arabirimi</TITLE></head>";
			retstring = retstring + "<body topmargin=\"24\" leftmargin=\"6\" bgcolor=\"#FFFFFF\" background=\"IMAGES/main_bg.gif\">\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">\r\n";
			retstring = retstring + "<img src=\"IMAGES/maestroportal.gif\" alt=\"MAESTROportal portal\"/>\r\n";
			retstring = retstring + "</p>\r\n";
			retstring = retstring + "<p align=\"center\"><font face=\"Arial\" size=\"1\" color=\"#0000FF\">&nbsp;&nbsp;&nbsp;" + localDate.ToLongTimeString() + "&nbsp;&nbsp;-&nbsp;&nbsp;" + localDate.ToLongDateString() + "</font></p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">\r\n";
			retstring = retstring + "<img border=\"0\" src=\"IMAGES/" + imgfilename + "\" width=\"600\" height=\"320\"></p>\r\n";
			retstring = retstring + "<br><br>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">\r\n";
			retstring = retstring + "<input type=\"button\" value=\"GERİ GİT\" onclick=\"history.go(-1);return false;\" /></p>\r\n";
			retstring = retstring + "<br><br>\r\n";
			retstring = retstring + "</form>\r\n";
			retstring = retstring + "<p align=\"center\"><span lang=\"en\"><font size=\"1\">©</font></span><font size=\"1\"> ZallaVio " + DateTime.Now.Year.ToString() + "</font></p></body></html>\r\n";

			return TURKISHALPHABET(retstring);
		}

		/// <summary>
		/// Returns the hex colour, without '#', used behind value cells for each digit prefix. An
		/// empty prefix and any unlisted prefix give FFFFFF.
		/// </summary>
		public string GETCOLORSTR(string inpstr)
		{
			string retstr = "";
			if (inpstr == "")
				retstr = "FFFFFF";
			else if (inpstr == "b")
				retstr = "222E2E";
			else if (inpstr == "k")
				retstr = "ECEBEB";
			else if (inpstr == "l")
				retstr = "000000";
			else if (inpstr == "d")
				retstr = "000000";
			else if (inpstr == "p")
				retstr = "000000";
			else if (inpstr == "x")
				retstr = "000000";
			else if (inpstr == "f")
				retstr = "000000";
			else if (inpstr == "u")
				retstr = "000000";
			else if (inpstr == "g")
				retstr = "000000";
			else if (inpstr == "j")
				retstr = "000000";
			else
				retstr = "FFFFFF";

			return retstr;
		}

		/// <summary>
		/// Builds the live value table for one unit, or for all units when ucno is "0", from the
		/// form's data grid. Column 0 holds the unit number, column 2 the value name and column 3
		/// the value. The page posts its form to graph.htm on a timer. With no GRAPH button
		/// pressed, OnRequest rebuilds this table, which gives an auto-refresh. Each name cell is a
		/// submit button whose name tells OnRequest which series to graph.
		/// </summary>
		public string PUBLISHTABLO(string ucno, string selectedveri)
		{
			string retstring = "";
			int renkno = 0;
			string lastunitno = "";
			DateTime localDate = DateTime.Now;
			string strwidth = "50";
			string strcolwidth = "25";
			string bodybkgcol = GETCOLORSTR(digitarastring);
            // Digit images need a wider value column, so the split changes from 50/25 to 45/30.
            if (digitarastring!="")
            {
            	strwidth = "45";
				strcolwidth = "30";
            }

            // The refresh interval is entered in seconds and converted to milliseconds for
            // setTimeout; for example "5" gives 5000. Non-numeric text throws.
            string zamanaralik = (Convert.ToInt32(anapanel1.tb_YenilemeAraligi.Text) * 1000).ToString();
					
			retstring = retstring + "<html><head><meta http-equiv=\"content-type\" content=\"text/html;charset=utf-8\" />\r\n";
			retstring = retstring + "<SCRIPT LANGUAGE=\"JavaScript\">\r\n";
			retstring = retstring + "setTimeout('document.graph.submit()'," + zamanaralik + ");\r\n";
			// cngit copies the select element's label property into the hidden ikinciveriname
			// input when the select is clicked.
			retstring = retstring + "function cngit(){document.getElementById('inputr').value = document.getElementById('inputp').label;}\r\n";
			retstring = retstring + "</SCRIPT>\r\n";
			retstring = retstring + "<TITLE>ZallaVio - Web Arabirimi</TITLE></head>";
			retstring = retstring + "<body topmargin=\"24\" leftmargin=\"6\" bgcolor=\"#FFFFFF\" background=\"IMAGES/main_bg.gif\">\r\n";
			retstring = retstring + "<form method=\"post\" name=\"graph\" action=\"graph.htm\" style=\"display:inline\">\r\n";
			// Hidden fields carry the password, the current unit and the chosen second series, so
			// the timed submit reproduces the same view.
			retstring = retstring + "<input  type=\"hidden\" type=\"password\" name=\"grs\" value=\"" + PasswordText + "\" size=\"50\"></font></p>\r\n";
			retstring = retstring + "<input  type=\"hidden\"  name=\"ucno\" value=\"" + ucno + "\"> </font></p>\r\n";
			retstring = retstring + "<input  id=\"inputr\" type=\"hidden\"  name=\"ikinciveriname\" value=\"" + selectedveri + "\"> </font></p>\r\n";
			retstring = retstring + "<p align=\"center\" style=\"margin-top: 0; margin-bottom: 0\">\r\n";
			retstring = retstring + "<img src=\"IMAGES/maestroportal.gif\" alt=\"MAESTROportal portal\"/>\r\n";
			retstring = retstring + "</p>\r\n";
			retstring = retstring + "<p align=\"center\"><font face=\"Arial\" size=\"1\" color=\"#0000FF\">&nbsp;&nbsp;&nbsp;" + localDate.ToLongTimeString() + "&nbsp;&nbsp;-&nbsp;&nbsp;" + localDate.ToLongDateString() + "</font></p>\r\n";
			retstring = retstring + "<div align=\"center\">\r\n";
			retstring = retstring + "  <center>\r\n";
			retstring = retstring + "  <table border=\"1\" cellspacing=\"1\" width=\"60%\" height=\"48\">\r\n";
			retstring = retstring + "    <tr>\r\n";
			retstring = retstring + "      <td width=\"10%\" bgcolor=\"#380000\" height=\"28\">\r\n";
			retstring = retstring + "      <b><font color=\"#FFFFFF\" face=\"Arial Narrow\"  size=\"2\"><p style=\"margin-left: 12\">Uç</font></b></td>\r\n";
			retstring = retstring + "      <td width=\"" + strwidth + "%\" bgcolor=\"#380000\" height=\"28\">\r\n";
			retstring = retstring + "      <b><font color=\"#FFFFFF\" face=\"Arial Narrow\"  size=\"2\"><p style=\"margin-left: 12\">Veri</font></b></td>\r\n";
			retstring = retstring + "      <td width=\"" + strcolwidth + "%\" bgcolor=\"#380000\" height=\"28\">\r\n";
			retstring = retstring + "      <b><font color=\"#FFFFFF\" face=\"Arial Narrow\"  size=\"2\"><p style=\"margin-left: 12\">Değer</font></b></td>\r\n";
			retstring = retstring + "    </tr>";
			// renkno numbers rows within each unit and restarts at 1 whenever the unit changes, so
			// this relies on the grid keeping each unit's rows together. That number becomes the
			// column index GraphMaker receives. Example: rows for units 1, 1, 2 give buttons
			// GRAPH;1;1, GRAPH;1;2 and GRAPH;2;1.
			for (int i = 0; i < anapanel1.dgv_VeriView.RowCount; i++)
			{
				// This reads as (ucno is not "0" and the row matches ucno) or ucno is "0". The "0"
				// case keeps every row.
				if ((ucno != "0") && (anapanel1.dgv_VeriView.Rows[i].Cells[0].Value.ToString() == ucno) || (ucno == "0"))
				{
					string getucno = anapanel1.dgv_VeriView.Rows[i].Cells[0].Value.ToString();
					string getveri = anapanel1.dgv_VeriView.Rows[i].Cells[2].Value.ToString();
					if (lastunitno != getucno)
						renkno = 0;
					renkno++;
					retstring = retstring + "    <tr>\r\n";
					// The unit number text is converted to an index into DGColorTable, so it must
					// parse as a number from 0 to 31.
					retstring = retstring + "      <td width=\"10%\" height=\"22\" BGCOLOR=\"" + DGColorTable[Convert.ToInt16(getucno)] + "\">\r\n";
					retstring = retstring + "      <font size=\"1\" face=\"Arial Narrow\"><p style=\"margin-left: 12\">" + getucno + "</p></font></td>\r\n";
					retstring = retstring + "      <td width=\"" + strwidth + "%\" height=\"22\" BGCOLOR=\"FFFFFF\">";
					retstring = retstring + "      <font size=\"1\" face=\"Arial Narrow\"><p style=\"margin-left: 12\">";
					retstring = retstring + "<p style=\"margin-left: 12\"><input style=\"text-align: left; font-family: Arial Narrow; font-size: 8pt; color: #008080; border: 0px dotted #FFFFFF; background-color: #FFFFFF\" type=\"submit\" value=\"" + getveri + "\" name=\"GRAPH;" + getucno + ";" + renkno.ToString() + "\"></td>\r\n";
					// The cell background image is IMAGES/DIGITS/ followed by the prefix and
					// ARKA.gif, with GETCOLORSTR's colour beneath it.
					retstring = retstring + "      <td width=\"" + strcolwidth + "%\" height=\"22\" background=\"IMAGES/DIGITS/" + digitarastring + "ARKA.gif\" BGCOLOR=\"" + bodybkgcol + "\">";
					if (digitarastring != "")
						retstring = retstring + "      <font size=\"1\" face=\"Arial Narrow\"><p style=\"margin-left: 12\">" + ReplaceDigNums(anapanel1.dgv_VeriView.Rows[i].Cells[3].Value.ToString(), digitarastring) + "</font></td>\r\n";
					else
						retstring = retstring + "      <font size=\"1\" face=\"Arial Narrow\"><p style=\"margin-left: 12\">" + anapanel1.dgv_VeriView.Rows[i].Cells[3].Value.ToString() + "</font></td>\r\n";
					retstring = retstring + "    </tr>\r\n";
					lastunitno = getucno;
				}
            }

			retstring = retstring + "    <tr>\r\n";
			retstring = retstring + "      <td bgcolor=\"#FFEAFF\" colspan=\"3\">\r\n";
			// The first option's value "0;0;BOS" is how OnRequest recognises that no second series
			// was chosen.
			retstring = retstring + "      <p align=\"center\"><font size=\"1\" face=\"Arial Narrow\">İkinci Veri: <select id=\"inputp\" onclick=\"cngit()\"  name=\"ikincigrafik\" style=\"font-size:10px;font-family:Arial Narrow\"><option value=\"0;0;BOS\"></option>\r\n";
			int selveri = 0;
			string lastucno12 = "0";
			string getucno12 = "";
            // selveri is counted over every row, filtered or not, restarting at 1 for each new
            // unit. It therefore matches the renkno numbering of the GRAPH buttons above.
            for (int i = 0; i < anapanel1.dgv_VeriView.RowCount; i++)
            {
				getucno12 = anapanel1.dgv_VeriView.Rows[i].Cells[0].Value.ToString();
				if (lastucno12 != getucno12)
				{
					selveri = 1;
					lastucno12 = getucno12;
				}
				else
					selveri++;

					// Same filter as the table rows. Only series of the shown units are offered as
					// the second series.
					if ((ucno != "0") && (anapanel1.dgv_VeriView.Rows[i].Cells[0].Value.ToString() == ucno) || (ucno == "0"))
					{
							// The option matching the previously chosen series, in the form
							// unit_name, is preselected so a refresh keeps the choice. Option
							// values use "unit;column;unit_name", which OnRequest splits into the
							// second graph's arguments.
							if (selectedveri == getucno12 + "_" + anapanel1.dgv_VeriView.Rows[i].Cells[2].Value.ToString())
								retstring = retstring + "<option selected=\"selected\" value=\"" + getucno12 + ";" + selveri.ToString() + ";" + getucno12 + "_" + anapanel1.dgv_VeriView.Rows[i].Cells[2].Value.ToString()+"\">" + getucno12 + "_" + anapanel1.dgv_VeriView.Rows[i].Cells[2].Value.ToString() + "</option>\r\n";
							else
								retstring = retstring + "<option value=\"" + getucno12 + ";" + selveri.ToString() + ";" + getucno12 + "_"  + anapanel1.dgv_VeriView.Rows[i].Cells[2].Value.ToString()+"\">" + getucno12 + "_" + anapanel1.dgv_VeriView.Rows[i].Cells[2].Value.ToString() + "</option>\r\n";
					}
            }
            
			retstring = retstring + "      </select>\r\n";
			retstring = retstring + "      </font></p>\r\n";
			retstring = retstring + "      </td>\r\n";
			retstring = retstring + "    </tr>\r\n";
			retstring = retstring + "    <tr>\r\n";
			retstring = retstring + "      <td bgcolor=\"#FFEAFF\" colspan=\"3\">\r\n";
			retstring = retstring + "      <p align=\"center\"><FONT color=\"red\" face=\"Arial Narrow\" SIZE=\"1\">&nbsp;&nbsp;<b>|</b>&nbsp;&nbsp;</font>\r\n";
			// Repeats the menu's LIST buttons under the table so the user can switch units without
			// going back.
			for (int s = 0; s < anapanel1.ucnames.Length; s++)
				retstring = retstring + "<input style=\"text-align: center; font-family: Arial Narrow; font-size: 8pt; color: #008080; border: 0px dotted #FFFFFF; background-color: #FFEAFF\" type=\"submit\" name=\"LIST;" + (s + 1) + "\" value=\"" + anapanel1.ucnames[s] + "\"><FONT color=\"red\" face=\"Arial Narrow\" SIZE=\"1\">&nbsp;&nbsp;<b>|</b>&nbsp;&nbsp;</font>\r\n";
			retstring = retstring + "<input style=\"text-align: center; font-family: Arial Narrow; font-size: 8pt; color: #008080; border: 0px dotted #FFFFFF; background-color: #FFEAFF\" type=\"submit\" name=\"LIST;0\" value=\"HEPSİ\"><FONT color=\"red\" face=\"Arial Narrow\" SIZE=\"1\">&nbsp;&nbsp;<b>|</b>&nbsp;&nbsp;</font>\r\n";
			retstring = retstring + "      </p>\r\n";
			retstring = retstring + "      </td>\r\n";
			retstring = retstring + "    </tr>\r\n";
			retstring = retstring + "  </table></form>\r\n";
			retstring = retstring + "  </center>\r\n";
			retstring = retstring + "</div>\r\n";
			retstring = retstring + "<p align=\"center\"><span lang=\"en\"><font size=\"1\">©</font></span><font size=\"1\"> ZallaVio " + DateTime.Now.Year.ToString() + "</font></p></body></html>\r\n";

			return TURKISHALPHABET(retstring);
		}
		#endregion
		#region                         REAL TIME DATA CALCULATIONS
		/// <summary>
		/// Returns the last line of the input, or an empty string if the input has no lines.
		/// </summary>
		public string RetLastLine(string inpstr)
		{
			string retstr = "";
			string line = "";

			using (System.IO.StringReader r = new System.IO.StringReader(inpstr))
			{
				while ((line = r.ReadLine()) != null)
				{
					retstr = line;
				}
			}
			return retstr;
		}


		/// <summary>
		/// Runs on the form's thread through Invoke from UpdateLOGStatus, with input "ip;time". It
		/// inserts a four-cell row at the top with access and failure counts of 0. Rows beyond the
		/// form's maximum log count are then appended to a yearly .arc file as UTF-16 text and
		/// removed.
		/// </summary>
		public void InsertLOGROW(string INROW)
		{
			string[] rtstr = INROW.Split(';');

			string ip = rtstr[0];
			string tarih = rtstr[1];
			string[] INSROW = new string[] { ip, "0", tarih, "0" };
			anapanel1.dgv_LOG.Rows.Insert(0, INSROW);

			int maxlognumber = Convert.ToInt32(anapanel1.tb_MaxLogNumber.Text);
			DateTime localDate = DateTime.Now;
			if (anapanel1.dgv_LOG.RowCount > maxlognumber)
			{
				StreamWriter myarcfile = new StreamWriter("MAESTROportal_" + localDate.Year.ToString() + ".arc", true, Encoding.Unicode);
				// Works from the bottom up so RemoveAt never shifts a row still to be visited.
				// Example: with a maximum of 100 and 102 rows, the rows at indexes 101 and 100 are
				// archived and removed.
				for (int i = (anapanel1.dgv_LOG.RowCount - 1); i >= maxlognumber; i--)
				{
					string eklestr = anapanel1.dgv_LOG.Rows[i].Cells[0].Value.ToString() + ";" + anapanel1.dgv_LOG.Rows[i].Cells[1].Value.ToString() + ";" + anapanel1.dgv_LOG.Rows[i].Cells[2].Value.ToString() + ";" + anapanel1.dgv_LOG.Rows[i].Cells[3].Value.ToString();
					myarcfile.WriteLine(eklestr);
					anapanel1.dgv_LOG.Rows.RemoveAt(i);
				}
				myarcfile.Close();
			}
		}

		/// <summary>
		/// Invoke target for LBMESSAGE. It clears the list past 500 items and inserts the message
		/// with an HH:mm:ss stamp at the top.
		/// </summary>
		public void SetMESSLB(string INMES)
		{
			if (anapanel1.lb_CommLog.Items.Count > 500)
				anapanel1.lb_CommLog.Items.Clear();

			DateTime localDate = DateTime.Now;
			string CurDateTime = String.Format("{0:00}", localDate.Hour) + ":" + String.Format("{0:00}", localDate.Minute) + ":" + String.Format("{0:00}", localDate.Second);
			anapanel1.lb_CommLog.Items.Insert(0, CurDateTime + ": " + INMES);
		}

		/// <summary>
		/// Invoke target that adds an IP as a new top row of the block grid.
		/// </summary>
		public void InsertBTROW(string INROW)
		{
			string[] INSROW = new string[] { INROW };
			anapanel1.dgv_BlockList.Rows.Insert(0, INSROW);
		}

		/// <summary>
		/// Returns true when the IP appears in the first column of the block grid. Matching is
		/// exact string comparison.
		/// </summary>
		public bool GETPASSCOND(string sRemoteIP)
		{
			for (int i = 0; i < anapanel1.dgv_BlockList.RowCount; i++)
			{
				if (sRemoteIP == anapanel1.dgv_BlockList.Rows[i].Cells[0].Value.ToString())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Records one request from an IP in the log grid and returns whether that IP is blocked.
		/// Columns are IP, access count, last time, failure count and a status cell. A POST with a
		/// wrong password raises the failure count. More than 5 failures adds the IP to the block
		/// grid and removes its log rows. A POST with the right password resets the failure count
		/// to 0, unless the IP is already blocked.
		/// </summary>
		public bool UpdateLOGStatus(string sRemoteIP, string http_method, bool PassStatus)
		{
			DateTime localDate = DateTime.Now;

			// If no row exists for the IP, one is inserted at the bottom of this loop and the loop
			// runs again. The second pass then finds the new row and counts this request. Invoke
			// waits for the form's thread, so the row exists before the next pass.
			while (true)
			{
				for (int i = 0; i < anapanel1.dgv_LOG.RowCount; i++)
				{
					if (sRemoteIP == anapanel1.dgv_LOG.Rows[i].Cells[0].Value.ToString())
					{
						int erisimsayisi = Convert.ToInt32(anapanel1.dgv_LOG.Rows[i].Cells[1].Value.ToString());
						bool blokstatus = GETPASSCOND(sRemoteIP);
						erisimsayisi = erisimsayisi + 1;
						if (anapanel1.dgv_LOG.InvokeRequired)
						{
							// The marshalled update sets only the count and time cells, leaving
							// the IP and failure fields empty.
							string inpstr = i.ToString() + ";;" + erisimsayisi.ToString() + ";" + localDate + ";";
							SetLOGTABLEVALUES slt = new SetLOGTABLEVALUES(SetLOGTABLE);
							anapanel1.dgv_LOG.Invoke(slt, new object[] { inpstr });
						}
						else
						{
							anapanel1.dgv_LOG.Rows[i].Cells[1].Value = erisimsayisi.ToString();
							anapanel1.dgv_LOG.Rows[i].Cells[2].Value = localDate;
						}

						// Example: a new IP posting wrong passwords reaches failures 1 to 5 on its
						// first five posts without being blocked. The sixth makes the count 6,
						// which is over 5, and blocks it.
						if ((http_method == "POST") && (PassStatus == false) && (blokstatus == false))
						{
							int hatasayisi = Convert.ToInt32(anapanel1.dgv_LOG.Rows[i].Cells[3].Value.ToString());
							hatasayisi = hatasayisi + 1;
							if (hatasayisi > 5)
								blokstatus = true;

							if (blokstatus)
							{
								if (anapanel1.dgv_BlockList.InvokeRequired)
								{
									InsertBLOCKTABLEROW inprw = new InsertBLOCKTABLEROW(InsertBTROW);
									anapanel1.dgv_BlockList.Invoke(inprw, new object[] { sRemoteIP });
								}
								else
								{
									string[] INSROW = new string[] { sRemoteIP };
									anapanel1.dgv_BlockList.Rows.Insert(0, INSROW);
								}

								// Once blocked, every log row for this IP is removed. A later
								// request therefore starts a fresh row, while the block grid entry
								// stays.
								if (anapanel1.dgv_LOG.InvokeRequired)
								{
									DeleteLOGTABLEROW dltr = new DeleteLOGTABLEROW(DeleteLTRow);
									anapanel1.dgv_LOG.Invoke(dltr, new object[] { sRemoteIP });
								}
								else
								{
									for (int j = 0; j < anapanel1.dgv_LOG.RowCount; j++)
									{
										// The selection is moved to the row above before the
										// matched row is removed.
										if (anapanel1.dgv_LOG.Rows[j].Cells[0].Value.ToString() == sRemoteIP)
										{
											anapanel1.dgv_LOG.Rows[j].Cells[0].Selected = false;
											if (j > 0)
												anapanel1.dgv_LOG.Rows[j - 1].Cells[0].Selected = true;
											anapanel1.dgv_LOG.Rows.RemoveAt(j);
										}
									}
								}
							}
							else
							{
								if (anapanel1.dgv_LOG.InvokeRequired)
								{
									// Only the failure cell is updated through Invoke. The direct
									// branch below also writes the status cell, which the
									// marshalled string has no field for.
									string inpstr = i.ToString() + ";;;;" + hatasayisi.ToString();
									SetLOGTABLEVALUES slt = new SetLOGTABLEVALUES(SetLOGTABLE);
									anapanel1.dgv_LOG.Invoke(slt, new object[] { inpstr });
								}
								else
								{
									anapanel1.dgv_LOG.Rows[i].Cells[3].Value = hatasayisi.ToString();
									anapanel1.dgv_LOG.Rows[i].Cells[4].Value = blokstatus.ToString();
								}
							}
							return blokstatus;
						}
						else if (http_method == "POST")
						{
							// A correct password clears the failure count, so only consecutive
							// failures count toward the block.
							if ((PassStatus == true) && (blokstatus == false))
							{
								int hatasayisi = Convert.ToInt32(anapanel1.dgv_LOG.Rows[i].Cells[3].Value.ToString());
								hatasayisi = 0;
								if (anapanel1.dgv_LOG.InvokeRequired)
								{
									string inpstr = i.ToString() + ";;;;" + hatasayisi.ToString();
									SetLOGTABLEVALUES slt = new SetLOGTABLEVALUES(SetLOGTABLE);
									anapanel1.dgv_LOG.Invoke(slt, new object[] { inpstr });
								}
								else
								{
									anapanel1.dgv_LOG.Rows[i].Cells[3].Value = hatasayisi.ToString();
								}
								return blokstatus;
							}
						}
						// Reached for a POST with a correct password from an IP that is already
						// blocked, and for any other method. It returns the block grid result
						// unchanged.
						return blokstatus;
					}
				}

				if (anapanel1.dgv_LOG.InvokeRequired)
				{
					// The row is created on the form's thread by InsertLOGROW with four cells. The
					// direct branch below inserts five cells and archives five fields.
					string inpstr = sRemoteIP + ";" + localDate;
					InsertLOGTABLEROW inprw = new InsertLOGTABLEROW(InsertLOGROW);
					anapanel1.dgv_LOG.Invoke(inprw, new object[] { inpstr });
				}
				else
				{
					string[] INSROW = new string[] { sRemoteIP, "0", localDate.ToString(), "0", "false" };
					anapanel1.dgv_LOG.Rows.Insert(0, INSROW);

					int maxlognumber = Convert.ToInt32(anapanel1.tb_MaxLogNumber.Text);

					if (anapanel1.dgv_LOG.RowCount > maxlognumber)
					{
						StreamWriter myarcfile = new StreamWriter("MAESTROportal_" + localDate.Year.ToString() + ".arc", true, Encoding.Unicode);
						for (int i = (anapanel1.dgv_LOG.RowCount - 1); i >= maxlognumber; i--)
						{
							string eklestr = anapanel1.dgv_LOG.Rows[i].Cells[0].Value.ToString() + ";" + anapanel1.dgv_LOG.Rows[i].Cells[1].Value.ToString() + ";" + anapanel1.dgv_LOG.Rows[i].Cells[2].Value.ToString() + ";" + anapanel1.dgv_LOG.Rows[i].Cells[3].Value.ToString() + ";" + anapanel1.dgv_LOG.Rows[i].Cells[4].Value.ToString();
							myarcfile.WriteLine(eklestr);
							anapanel1.dgv_LOG.Rows.RemoveAt(i);
						}
						myarcfile.Close();
					}
				}
			}
		}

		/// <summary>
		/// Same block-grid lookup as GETPASSCOND. OnRequest uses it for image POSTs, which check
		/// the block without counting an access.
		/// </summary>
		public bool GetLOGStatus(string sRemoteIP)
		{
			for (int i = 0; i < anapanel1.dgv_BlockList.RowCount; i++)
			{
				if (sRemoteIP == anapanel1.dgv_BlockList.Rows[i].Cells[0].Value.ToString())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Small HTML page sent to a blocked IP for page requests.
		/// </summary>
		public string FEEDBLOKSTR()
		{
			string retstring = "";
			retstring = retstring + "<html>\r\n";
			retstring = retstring + "<head>\r\n";
			retstring = retstring + "<title>ZallaVio - Web Arabirimi</title> \r\n";
			retstring = retstring + "<meta http-equiv=\"content-type\" content=\"text/html;charset=utf-8\" />\r\n";
			retstring = retstring + "</head>\r\n";
			retstring = retstring + "<body topmargin=\"24\" leftmargin=\"6\" bgcolor=\"#FFFFFF\">\r\n";
			retstring = retstring + "Erişim Engellendi!\r\n";
			retstring = retstring + "</body>\r\n";
			retstring = retstring + "</html>\r\n";
			return TURKISHALPHABET(retstring);
		}

		/// <summary>
		/// Plain-text block message sent in place of an image. It is written without Turkish
		/// letters, so ASCII encoding leaves it intact.
		/// </summary>
		public string FEEDBLOKSTRSMPL()
		{
			string retstring1 = "";
			retstring1 = retstring1 + "Erisim Engellendi!";
			return retstring1;
		}

		/// <summary>
		/// Invoke target that removes every log row whose IP equals DELROW. The selection is moved
		/// to the row above each removed row first.
		/// </summary>
		public void DeleteLTRow(string DELROW)
		{
			for (int j = 0; j < anapanel1.dgv_LOG.RowCount; j++)
			{
				if (anapanel1.dgv_LOG.Rows[j].Cells[0].Value.ToString() == DELROW)
				{
					anapanel1.dgv_LOG.Rows[j].Cells[0].Selected = false;
					if (j > 0)
						anapanel1.dgv_LOG.Rows[j - 1].Cells[0].Selected = true;
					anapanel1.dgv_LOG.Rows.RemoveAt(j);
				}
			}
		}

		/// <summary>
		/// Invoke target that updates one log row. The input must have at least five ';'-separated
		/// fields: row index, IP, access count, time and failure count. Empty fields are skipped.
		/// Example: "3;;7;12:00;" sets only the count and time cells of row 3.
		/// </summary>
		public void SetLOGTABLE(string INVALUES)
		{
			string[] spstr = INVALUES.Split(';');
			int indexval = Convert.ToInt32(spstr[0]);
			string wan = spstr[1];
			string acn = spstr[2];
			string yen = spstr[3];
			string hta = spstr[4];
			if (wan != "")
				anapanel1.dgv_LOG.Rows[indexval].Cells[0].Value = wan;
			if (acn != "")
				anapanel1.dgv_LOG.Rows[indexval].Cells[1].Value = acn;
			if (yen != "")
				anapanel1.dgv_LOG.Rows[indexval].Cells[2].Value = yen;
			if (hta != "")
				anapanel1.dgv_LOG.Rows[indexval].Cells[3].Value = hta;
		}
		#endregion

		/// <summary>
		/// Handles every request on the listener's event. Content type comes from the path
		/// extension. GET serves the login page for "/" and otherwise HTML or image files. POST
		/// parses the form, checks the password and block status, and returns the menu, table,
		/// report or graph page.
		/// </summary>
		private void OnRequest(object sender, RequestEventArgs e)
		{
			// Each response closes the connection, so every request arrives on a new connection.
			e.Response.Connection.Type = ConnectionType.Close;
			string ctype = "";
			string ucno = "";
			string vericol = "";
			string veriname = "";
			string girilensifre = "";
			string remoteip = e.Context.RemoteEndPoint.Address.ToString();
			string reqpath = e.Request.Uri.AbsolutePath;
			string http_method = e.Request.Method;
			bool blokstatus = false;
			bool passstatus = false;
			// The extension is everything after the last dot. A path with no dot makes Substring
			// throw, and the catch then treats it as htm, which is how "/" becomes an HTML
			// request.
			int fromindexval = reqpath.LastIndexOf(".");
			try
			{
				ctype = reqpath.Substring(fromindexval).Replace(".", "").ToLower();
			}
			catch
			{
				ctype = "htm";
			}
			// Extensions not listed keep their raw text as ctype and match no branch below, so
			// such requests get an empty body. bmp is mapped, but neither method branch serves
			// image/bmp.
			if (ctype == "htm")
				ctype = "text/html";
			else if (ctype == "html")
				ctype = "text/html";
			else if (ctype == "asp")
				ctype = "text/html";
			else if (ctype == "bmp")
				ctype = "image/bmp";
			else if (ctype == "jpg")
				ctype = "image/jpeg";
			else if (ctype == "gif")
				ctype = "image/gif";
			else if (ctype == "ico")
				ctype = "image/x-icon";

			if (http_method == "GET")
			{
				if (ctype == "text/html")
				{
					if (reqpath == "/")
					{
						byte[] outputb1 = BinaryTextWrite(PUBLISHINITPAGE());
						e.Response.Body.Write(outputb1, 0, outputb1.Length);
					}
					else
					{
						// Any other HTML path is read from under RootDir, and a missing file
						// yields the 404 text as the page.
						byte[] outputb2 = BinaryTextWrite(ReadStrFile(RootDir + "\\" + reqpath));
						e.Response.Body.Write(outputb2, 0, outputb2.Length);
					}
				}
				else if ((ctype == "image/gif") || (ctype == "image/jpeg") || (ctype == "image/x-icon"))
				{
					byte[] outputb5 = ReadImgFile(RootDir + reqpath.Replace('/', '\\'));
					e.Response.Body.Write(outputb5, 0, outputb5.Length);
				}
			}
			else if (http_method == "POST")
			{
				// The body is split on '&' after the Turkish letters, %3B and '+' are decoded.
				// Encoded '&' and '=' stay escaped, so the splits here see only field separators.
				string[] spstring1 = StringFilterTRLetters(e.Context.FormInputParams).Split('&');
				string ikinciucno = "";
				string ikincivericol = "";
				string ikinciveriname = "";
				bool nopaging = false;
				bool ayar = false;

				for (int i = 0; i < spstring1.Length; i++)
				{
					// Fields are matched with Contains, so a field whose name or value includes
					// one of these markers is taken as that field.
					if (spstring1[i].Contains("ucno="))
					{
						ucno = spstring1[i].Replace("ucno=", "");
						ayar = false;
					}
					if (spstring1[i].Contains("ikinciveriname="))
					{
						ikinciveriname = spstring1[i].Replace("ikinciveriname=", "");
					}
					if (spstring1[i].Contains("LIST;"))
					{
						// A button field looks like "LIST;2=label", and the part before '='
						// without "LIST;" gives ucno, here "2".
						string[] pagestr = spstring1[i].Split('=');
						if (!ayar)
							ucno = pagestr[0].Replace("LIST;", "");
					}
					if (spstring1[i].Contains("GRAPH;"))
					{
						// A graph button looks like "GRAPH;unit;column=name". This sets the unit,
						// the column index and the series name, and marks that a graph is wanted.
						string[] graphstr = spstring1[i].Split('=');
						string[] idstr = graphstr[0].Split(';');
						ucno = idstr[1];
						vericol = idstr[2];
						veriname = graphstr[1];
						nopaging = true;
					}
					else if (spstring1[i].Contains("ikincigrafik"))
					{
						// The second-series select posts "unit;column;unit_name". Browsers submit
						// fields in document order, so this field follows the hidden
						// ikinciveriname field and overrides its value.
						string[] digstr = spstring1[i].Split('=');
						string[] digstr1 = digstr[1].Split(';');
						ikinciucno = digstr1[0];
						ikincivericol = digstr1[1];
						ikinciveriname = digstr1[2];
					}
					else if (spstring1[i].Contains("grs="))
					{
						// Only the password is fully unescaped, so characters beyond those decoded
						// above still match PasswordText.
						girilensifre = Uri.UnescapeDataString(spstring1[i].Replace("grs=", ""));
					}
				}

				if (girilensifre == PasswordText)
					passstatus = true;
				else
					passstatus = false;

				if (ctype == "text/html")
				{
					// Only HTML POSTs are counted in the log grid. This count also decides whether
					// a wrong password leads to a block.
					blokstatus = UpdateLOGStatus(remoteip, http_method, passstatus);
					if (!blokstatus)
					{
						if (passstatus)
						{
							if (reqpath == "/index.htm")
							{
								byte[] outputb1 = BinaryTextWrite(PUBLISHARASAYFA());
								e.Response.Body.Write(outputb1, 0, outputb1.Length);
							}
							else if (reqpath == "/data.htm")
							{
								// ucno "-1" comes from the status report button on the menu.
								if (ucno == "-1")
								{
									byte[] outputb1 = BinaryTextWrite(PUBLISHMAESTROREPORT());
									e.Response.Body.Write(outputb1, 0, outputb1.Length);
								}
								else
								{
									byte[] outputb2 = BinaryTextWrite(PUBLISHTABLO(ucno, ikinciveriname));
									e.Response.Body.Write(outputb2, 0, outputb2.Length);
								}
							}

							else if (reqpath == "/graph.htm")
							{
								// Without a GRAPH button, graph.htm comes from the table's timed
								// refresh or its LIST buttons, and the table is rebuilt.
								if (nopaging)
								{
									// "BOS" is the name part of the empty select option, so it
									// means a single-series graph.
									if (ikinciveriname == "BOS")
									{
										GraphMaker gm = new GraphMaker(selaralik);
										// A new GUID name per request keeps concurrent graphs from
										// overwriting each other. The image is saved under
										// ROOT\IMAGES relative to the working directory, and the
										// browser then fetches it as a static image.
										string gfilename = "MSTRGUID_" + System.Guid.NewGuid().ToString() + ".jpg";
										string gfilepath = "ROOT\\IMAGES\\" + gfilename;
										FileToDelete = CurrentDir + "\\" + gfilepath;
										gm.INITTRENDGRAPH(Convert.ToInt32(vericol), veriname, Convert.ToInt32(ucno), gfilepath);
										byte[] outputb3 = ToByteArray(PUBLISHGRAPH(gfilename));
										e.Response.Body.Write(outputb3, 0, outputb3.Length);
									}
									else
									{ 
										GraphMaker gm1 = new GraphMaker(selaralik);
										string gfilename1 = "MSTRGUID_" + System.Guid.NewGuid().ToString() + ".jpg";
										string gfilepath = "ROOT\\IMAGES\\" + gfilename1;
										FileToDelete = CurrentDir + "\\" + gfilepath;
										gm1.INITDOUBLETRENDGRAPH(Convert.ToInt32(vericol), veriname, Convert.ToInt32(ucno), Convert.ToInt32(ikincivericol),ikinciveriname, Convert.ToInt32(ikinciucno), gfilepath);
										byte[] outputb4 = ToByteArray(PUBLISHGRAPH(gfilename1));
										e.Response.Body.Write(outputb4, 0, outputb4.Length);
									}
								}
								else
								{
									byte[] outputb5 = BinaryTextWrite(PUBLISHTABLO(ucno, ikinciveriname));
									e.Response.Body.Write(outputb5, 0, outputb5.Length);
								}
							}
						}
						else
						{
							byte[] outputb4 = BinaryTextWrite(PUBLISHHATALISIFRE());
							e.Response.Body.Write(outputb4, 0, outputb4.Length);
						}
					}
					else
					{
						byte[] outputb6 = ToByteArray(FEEDBLOKSTR());
						e.Response.Body.Write(outputb6, 0, outputb6.Length);
					}
				}
				else if ((ctype == "image/gif") || (ctype == "image/jpeg") || (ctype == "image/x-icon"))
				{
					// Image POSTs only check the block grid, without adding to the access or
					// failure counts.
					blokstatus = GetLOGStatus(remoteip);
					if (!blokstatus)
					{
						string resimyolu = RootDir + reqpath.Replace('/', '\\');
						byte[] outputb7 = ReadImgFile(resimyolu);
						e.Response.Body.Write(outputb7, 0, outputb7.Length);
					}
					else
					{
						byte[] outputb8 = ToByteArray(FEEDBLOKSTRSMPL());
						e.Response.Body.Write(outputb8, 0, outputb8.Length);
					}
				}
			}
			try
			{
				// Only deletes when sPhysicalFilePath equals the last generated graph path, and
				// any error from the delete is ignored.
				if (sPhysicalFilePath == FileToDelete)
					System.IO.File.Delete(sPhysicalFilePath);
			}
			catch
			{ }
		}

		/// <summary>
		/// Same ASCII conversion as BinaryTextWrite, so non-ASCII characters become '?'.
		/// </summary>
		public static byte[] ToByteArray(string str)
		{
			System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
			return encoding.GetBytes(str);
		}


		/// <summary>
		/// Decodes the UTF-8 percent escapes of the twelve Turkish letters and %3B back to ';'. The
		/// ';' must be restored before OnRequest splits button names such as LIST;2 and GRAPH;1;3.
		/// Example: "grs=%C5%9Eifre" becomes "grs=Şifre". Other escapes stay encoded.
		/// </summary>
		public string StringFilterTRLetters(string infeed)
		{
			infeed = infeed.Replace("%C3%96", "Ö");
			infeed = infeed.Replace("%C3%B6", "ö");

			infeed = infeed.Replace("%C3%9C", "Ü");
			infeed = infeed.Replace("%C3%BC", "ü");

			infeed = infeed.Replace("%C4%B0", "İ");
			infeed = infeed.Replace("%C4%B1", "ı");

			infeed = infeed.Replace("%C5%9E", "Ş");
			infeed = infeed.Replace("%C5%9F", "ş");

			infeed = infeed.Replace("%C3%87", "Ç");
			infeed = infeed.Replace("%C3%A7", "ç");

			infeed = infeed.Replace("%C4%9E", "Ğ");
			infeed = infeed.Replace("%C4%9F", "ğ");

			infeed = infeed.Replace("%3B", ";");

			// '+' is the form encoding of a space. A literal plus arrives as %2B and is left alone
			// here.
			infeed = infeed.Replace("+", " ");

			return infeed;
		}
	}
}
