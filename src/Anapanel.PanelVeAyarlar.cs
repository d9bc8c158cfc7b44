/*
 * Loads and saves the form's panel list and settings as XML, fills the first and second
 * log-database setting groups, connects the first log database, and handles hiding, exit and
 * restart. LOADINITFILE reads MAESTROportal.xml, fills the panel grid and combo, then calls
 * LOADNEWPANEL for the saved row. LOADNEWPANEL reads that panel's own XML from PanelDir into the
 * database text boxes and the data grid. AYARSAKLA writes the panel list back in grid order, with
 * a 1-based selected row that LOADINITFILE turns back into an index. User names and passwords pass
 * through encdec1 with genpass1 in both directions, and form fields such as SELECTEDPANEL,
 * ACTIVEPANELNAME, the XmlNodeList fields and VeriDeposu carry state between these methods.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using ZedGraph;
using System.Xml;
using System.IO;
using System.Threading;
using System.Media;
using HttpServer;


using System.Management;


namespace MAESTROportal
{
	public partial class Anapanel : System.Windows.Forms.Form
	{
		void LOADNEWPANEL(Int32 PanelSelectedIndex)
		{
			bool panelondb1 = false;
			bool panelondb2 = false;
					

			// A new EncDec is created on every call, even when the guard below skips the reload;
			// WEBPASSWORDOKU and AYARSAKLA use this same field.
			encdec1 = new EncDec();

			// Selecting the row that is already loaded does nothing, so LOADINITFILE sets
			// SELECTEDPANEL to -1 first to force a load.
			if(SELECTEDPANEL != PanelSelectedIndex)
			{
				SELECTEDPANEL = PanelSelectedIndex;
				ACTIVEPANELNAME = dgv_PanelListesi.Rows[SELECTEDPANEL].Cells["PanelAdi"].Value.ToString();
                tb_Message.BackColor = Color.White;
                tb_Message.ForeColor = Color.Black;
				tb_Message.Text		= ACTIVEPANELNAME+" Verileri Yükleniyor. Lütfen Bekleyiniz!...";
				// Refresh repaints the message at once, because the load runs on the UI thread and
				// the text would otherwise appear only after it finishes.
				tb_Message.Refresh();
				
		
				// The panel file is PanelDir plus the grid's PanelAdi value plus ".xml"; if it is
				// absent, the else branch below tries AKTARCURRENTSET instead.
				if(File.Exists(PanelDir+ACTIVEPANELNAME+".xml"))
				{

					XmlDocument doc = new XmlDocument();
					doc.Load(PanelDir+ACTIVEPANELNAME+".xml");

					// Every tag read here is later used through [0], so the panel file must
					// contain each one: a missing tag gives a null item, and the .InnerText access
					// then throws.
					_LOG1On = doc.GetElementsByTagName("LOG1On");
					_LOG1ArcOn = doc.GetElementsByTagName("LOG1ArcOn");

					_LOG1Type = doc.GetElementsByTagName("LOG1Type");
					_LOG1Host = doc.GetElementsByTagName("LOG1Host");
					_LOG1Port = doc.GetElementsByTagName("LOG1Port");
					_LOG1DBName = doc.GetElementsByTagName("LOG1DBName");
					_LOG1SID = doc.GetElementsByTagName("LOG1SID");
					_LOG1ServerTimeOut = doc.GetElementsByTagName("LOG1ServerTimeOut");
					_LOG1UName = doc.GetElementsByTagName("LOG1UName");
					_LOG1Password = doc.GetElementsByTagName("LOG1Password");

					_LOG2On = doc.GetElementsByTagName("LOG2On");
					_LOG2ArcOn = doc.GetElementsByTagName("LOG2ArcOn");
					_LOG2Type = doc.GetElementsByTagName("LOG2Type");
					_LOG2Host = doc.GetElementsByTagName("LOG2Host");
					_LOG2Port = doc.GetElementsByTagName("LOG2Port");
					_LOG2DBName = doc.GetElementsByTagName("LOG2DBName");
					_LOG2SID = doc.GetElementsByTagName("LOG2SID");
					_LOG2ServerTimeOut = doc.GetElementsByTagName("LOG2ServerTimeOut");
					_LOG2UName = doc.GetElementsByTagName("LOG2UName");
					_LOG2Password = doc.GetElementsByTagName("LOG2Password");

					_LOG3On = doc.GetElementsByTagName("LOG3On");
					_LOG3ArcOn = doc.GetElementsByTagName("LOG3ArcOn");
					_LOG3Type = doc.GetElementsByTagName("LOG3Type");
					_LOG3Host = doc.GetElementsByTagName("LOG3Host");
					_LOG3Port = doc.GetElementsByTagName("LOG3Port");
					_LOG3DBName = doc.GetElementsByTagName("LOG3DBName");
					_LOG3SID = doc.GetElementsByTagName("LOG3SID");
					_LOG3ServerTimeOut = doc.GetElementsByTagName("LOG3ServerTimeOut");
					_LOG3UName = doc.GetElementsByTagName("LOG3UName");
					_LOG3Password = doc.GetElementsByTagName("LOG3Password");


                    // The first group whose On flag is true fills the first database box set, and
                    // panelondb1 stops later groups from overwriting it; for example, with LOG1On
                    // false and both LOG2On and LOG3On true, the LOG2 values are used.
                    if (!panelondb1 && Convert.ToBoolean(_LOG1On[0].InnerText))
					{
						// A type string not in this list leaves cb_db1's current selection
						// unchanged while the connection fields below are still overwritten.
						if(_LOG1Type[0].InnerText == "ORACLE")
						{
							cb_db1.SelectedItem = "ORACLE";
						}
						else if(_LOG1Type[0].InnerText == "SQLSERVER")
						{
							cb_db1.SelectedItem = "SQLSERVER";
						}
						else if(_LOG1Type[0].InnerText == "FIREBIRD")
						{
							cb_db1.SelectedItem = "FIREBIRD";
						}
						else if(_LOG1Type[0].InnerText == "MYSQL")
						{
							cb_db1.SelectedItem = "MYSQL";
						}
						else if(_LOG1Type[0].InnerText == "OLEDB CSV")
						{
							cb_db1.SelectedItem = "OLEDB CSV";
						}


						tb_host1.Text		= _LOG1Host[0].InnerText;
						tb_port1.Text		= _LOG1Port[0].InnerText;
						tb_dbName1.Text		= _LOG1DBName[0].InnerText;
						tb_sid1.Text		= _LOG1SID[0].InnerText;
						tb_timeout1.Text	= _LOG1ServerTimeOut[0].InnerText;
						// An empty stored value stays empty, so Decrypt is only called on
						// non-empty text.
						if(_LOG1UName[0].InnerText == "")
						{
							tb_user1.Text		= "";
						}
						else
						{
							tb_user1.Text		= encdec1.Decrypt(_LOG1UName[0].InnerText,genpass1);
						}

						if(_LOG1Password[0].InnerText == "")
						{
							tb_password1.Text	= "";
						}
						else
						{
							tb_password1.Text	= encdec1.Decrypt(_LOG1Password[0].InnerText,genpass1);
						}

                        panelondb1 = true;
					}


                    // The second box set takes the first group whose ArcOn flag is true, and this
                    // block copies its type, connection fields and credentials from the LOG1 tags.
                    if (!panelondb2 && Convert.ToBoolean(_LOG1ArcOn[0].InnerText))
					{

						if(_LOG1Type[0].InnerText == "ORACLE")
						{
							cb_db2.SelectedItem = "ORACLE";
						}
						else if(_LOG1Type[0].InnerText == "SQLSERVER")
						{
							cb_db2.SelectedItem = "SQLSERVER";
						}
						else if(_LOG1Type[0].InnerText == "FIREBIRD")
						{
							cb_db2.SelectedItem = "FIREBIRD";
						}
						else if(_LOG1Type[0].InnerText == "MYSQL")
						{
							cb_db2.SelectedItem = "MYSQL";
						}
						else if(_LOG1Type[0].InnerText == "OLEDB CSV")
						{
							cb_db2.SelectedItem = "OLEDB CSV";
						}

						tb_host2.Text		= _LOG1Host[0].InnerText;
						tb_port2.Text		= _LOG1Port[0].InnerText;
						tb_dbName2.Text		= _LOG1DBName[0].InnerText;
						tb_sid2.Text		= _LOG1SID[0].InnerText;
						tb_timeout2.Text	= _LOG1ServerTimeOut[0].InnerText;
						if(_LOG1UName[0].InnerText == "")
						{
							tb_user2.Text		= "";
						}
						else
						{
							tb_user2.Text		= encdec1.Decrypt(_LOG1UName[0].InnerText,genpass1);
						}

						if(_LOG1Password[0].InnerText == "")
						{
							tb_password2.Text	= "";
						}
						else
						{
							tb_password2.Text	= encdec1.Decrypt(_LOG1Password[0].InnerText,genpass1);
						}

                        panelondb2 = true;
					}

                    // LOG2 can only fill the first box set when LOG1On was false.
                    if (!panelondb1 && Convert.ToBoolean(_LOG2On[0].InnerText))
					{
						if(_LOG2Type[0].InnerText == "ORACLE")
						{
							cb_db1.SelectedItem = "ORACLE";
						}
						else if(_LOG2Type[0].InnerText == "SQLSERVER")
						{
							cb_db1.SelectedItem = "SQLSERVER";
						}
						else if(_LOG2Type[0].InnerText == "FIREBIRD")
						{
							cb_db1.SelectedItem = "FIREBIRD";
						}
						else if(_LOG2Type[0].InnerText == "MYSQL")
						{
							cb_db1.SelectedItem = "MYSQL";
						}
						else if(_LOG2Type[0].InnerText == "OLEDB CSV")
						{
							cb_db1.SelectedItem = "OLEDB CSV";
						}

						tb_host1.Text		= _LOG2Host[0].InnerText;
						tb_port1.Text		= _LOG2Port[0].InnerText;
						tb_dbName1.Text		= _LOG2DBName[0].InnerText;
						tb_sid1.Text		= _LOG2SID[0].InnerText;
						tb_timeout1.Text	= _LOG2ServerTimeOut[0].InnerText;
						if(_LOG2UName[0].InnerText == "")
						{
							tb_user1.Text		= "";
						}
						else
						{
							tb_user1.Text		= encdec1.Decrypt(_LOG2UName[0].InnerText,genpass1);
						}

						if(_LOG2Password[0].InnerText == "")
						{
							tb_password1.Text	= "";
						}
						else
						{
							tb_password1.Text	= encdec1.Decrypt(_LOG2Password[0].InnerText,genpass1);
						}

                        panelondb1 = true;
					}


                    if (!panelondb2 && Convert.ToBoolean(_LOG2ArcOn[0].InnerText))
					{

						if(_LOG2Type[0].InnerText == "ORACLE")
						{
							cb_db2.SelectedItem = "ORACLE";
						}
						else if(_LOG2Type[0].InnerText == "SQLSERVER")
						{
							cb_db2.SelectedItem = "SQLSERVER";
						}
						else if(_LOG2Type[0].InnerText == "FIREBIRD")
						{
							cb_db2.SelectedItem = "FIREBIRD";
						}
						else if(_LOG2Type[0].InnerText == "MYSQL")
						{
							cb_db2.SelectedItem = "MYSQL";
						}
						else if(_LOG2Type[0].InnerText == "OLEDB CSV")
						{
							cb_db2.SelectedItem = "OLEDB CSV";
						}
						
						tb_host2.Text		= _LOG2Host[0].InnerText;
						tb_port2.Text		= _LOG2Port[0].InnerText;
						tb_dbName2.Text		= _LOG2DBName[0].InnerText;
						tb_sid2.Text		= _LOG2SID[0].InnerText;
						tb_timeout2.Text	= _LOG2ServerTimeOut[0].InnerText;
						if(_LOG2UName[0].InnerText == "")
						{
							tb_user2.Text		= "";
						}
						else
						{
							tb_user2.Text		= encdec1.Decrypt(_LOG2UName[0].InnerText,genpass1);
						}

						if(_LOG2Password[0].InnerText == "")
						{
							tb_password2.Text	= "";
						}
						else
						{
							tb_password2.Text	= encdec1.Decrypt(_LOG2Password[0].InnerText,genpass1);
						}

                        panelondb2 = true;
					}
                    

                    // LOG3 is the last candidate for either box set before the defaults below.
                    if (!panelondb1 && Convert.ToBoolean(_LOG3On[0].InnerText))
					{

						if(_LOG3Type[0].InnerText == "ORACLE")
						{
							cb_db1.SelectedItem = "ORACLE";
						}
						else if(_LOG3Type[0].InnerText == "SQLSERVER")
						{
							cb_db1.SelectedItem = "SQLSERVER";
						}
						else if(_LOG3Type[0].InnerText == "FIREBIRD")
						{
							cb_db1.SelectedItem = "FIREBIRD";
						}
						else if(_LOG3Type[0].InnerText == "MYSQL")
						{
							cb_db1.SelectedItem = "MYSQL";
						}
						else if(_LOG3Type[0].InnerText == "OLEDB CSV")
						{
							cb_db1.SelectedItem = "OLEDB CSV";
						}

						tb_host1.Text		= _LOG3Host[0].InnerText;
						tb_port1.Text		= _LOG3Port[0].InnerText;
						tb_dbName1.Text		= _LOG3DBName[0].InnerText;
						tb_sid1.Text		= _LOG3SID[0].InnerText;
						tb_timeout1.Text	= _LOG3ServerTimeOut[0].InnerText;
						if(_LOG3UName[0].InnerText == "")
						{
							tb_user1.Text		= "";
						}
						else
						{
							tb_user1.Text		= encdec1.Decrypt(_LOG3UName[0].InnerText,genpass1);
						}

						if(_LOG3Password[0].InnerText == "")
						{
							tb_password1.Text	= "";
						}
						else
						{
							tb_password1.Text	= encdec1.Decrypt(_LOG3Password[0].InnerText,genpass1);
						}

                        panelondb1 = true;
					}


                    if (!panelondb2 && Convert.ToBoolean(_LOG3ArcOn[0].InnerText))
					{

						if(_LOG3Type[0].InnerText == "ORACLE")
						{
							cb_db2.SelectedItem = "ORACLE";
						}
						else if(_LOG3Type[0].InnerText == "SQLSERVER")
						{
							cb_db2.SelectedItem = "SQLSERVER";
						}
						else if(_LOG3Type[0].InnerText == "FIREBIRD")
						{
							cb_db2.SelectedItem = "FIREBIRD";
						}
						else if(_LOG3Type[0].InnerText == "MYSQL")
						{
							cb_db2.SelectedItem = "MYSQL";
						}
						else if(_LOG3Type[0].InnerText == "OLEDB CSV")
						{
							cb_db2.SelectedItem = "OLEDB CSV";
						}
						
						tb_host2.Text		= _LOG3Host[0].InnerText;
						tb_port2.Text		= _LOG3Port[0].InnerText;
						tb_dbName2.Text		= _LOG3DBName[0].InnerText;
						tb_sid2.Text		= _LOG3SID[0].InnerText;
						tb_timeout2.Text	= _LOG3ServerTimeOut[0].InnerText;
						if(_LOG3UName[0].InnerText == "")
						{
							tb_user2.Text		= "";
						}
						else
						{
							tb_user2.Text		= encdec1.Decrypt(_LOG3UName[0].InnerText,genpass1);
						}

						if(_LOG3Password[0].InnerText == "")
						{
							tb_password2.Text	= "";
						}
						else
						{
							tb_password2.Text	= encdec1.Decrypt(_LOG3Password[0].InnerText,genpass1);
						}

                        panelondb2 = true;
					}

                    // When no group has its On flag set, the first box set gets fixed Firebird
                    // defaults on port 3050.
                    if (!panelondb1)
                    {
                        cb_db1.SelectedItem = "FIREBIRD";
                        tb_host1.Text = "localhost";
                        tb_port1.Text = "3050";
                        tb_dbName1.Text = "logdb";
                        tb_sid1.Text = "DataLogger";
                        tb_timeout1.Text = "150";
                        tb_user1.Text = "sysdba";
                        tb_password1.Text = "masterkey";

                        panelondb1 = true;
                    }

                    // The same defaults apply to the second box set when no ArcOn flag was true.
                    if (!panelondb2)
                    {
                        cb_db2.SelectedItem = "FIREBIRD";
                        tb_host2.Text = "localhost";
                        tb_port2.Text = "3050";
                        tb_dbName2.Text = "logdb";
                        tb_sid2.Text = "DataLogger";
                        tb_timeout2.Text = "150";
                        tb_user2.Text = "sysdba";
                        tb_password2.Text = "masterkey";

                        panelondb2 = true;
                    }

																							
					// LOGBASE is the root folder that db1Connect joins with FDB or OLEDB
					// subfolders.
					_LOGBASE = doc.GetElementsByTagName("LOGBASE");					
					tb_LOGBASE.Text			= _LOGBASE[0].InnerText;

					_CSVMode = doc.GetElementsByTagName("CSVMode");
					cb_CSVMode.Checked		= Convert.ToBoolean(_CSVMode[0].InnerText);

					_DBTekTablo = doc.GetElementsByTagName("DBTekTablo");
					cb_DBTekTablo.Checked	= Convert.ToBoolean(_DBTekTablo[0].InnerText);

					_UcAdi = doc.GetElementsByTagName("UcName");
					// numberofucs is the number of UcName elements, and it bounds the outer data
					// loop below.
					numberofucs	= _UcAdi.Count;
					_VeriSayisi = doc.GetElementsByTagName("VeriSayisi");

					if(numberofucs >0)
					{
						// DETECTEDPANELNAME is derived only from the first UcName, through
						// MAKEAUTONAME.
						DETECTEDPANELNAME	= MAKEAUTONAME(_UcAdi[0].InnerText);
					}


					ucnames	= new string[_UcAdi.Count];
					for(int i=0; i<_UcAdi.Count; i++)
					{
						ucnames[i]	= _UcAdi[i].InnerText;
					}


					// This reads the same VeriSayisi tag as _VeriSayisi above; the n-th count
					// belongs to the n-th UcName.
					_NumberOfData = doc.GetElementsByTagName("VeriSayisi");
					_Veri		  = doc.GetElementsByTagName("Veri");

					// All Veri elements form one flat list, and Toplam is the offset of the
					// current group in it; with counts 3 and 2, group 1 reads Veri[0..2], Toplam
					// becomes 3, and group 2 reads Veri[3..4].
					Int32 Toplam	= 0;
					// Clearing the grid removes rows left from the previously loaded panel.
					dgv_VeriView.Rows.Clear();
					for(int j=1;j<numberofucs+1;j++)
					{
						// GelenVeriSayisi and VeriDeposu are allocated elsewhere, so the group
						// count and each per-group count must fit their bounds.
						GelenVeriSayisi[j-1] =  Convert.ToInt32(_NumberOfData[j-1].InnerText);
						for(int i=1;i<GelenVeriSayisi[j-1]+1;i++)
						{
											
							string veristr = _Veri[Toplam+i-1].InnerText;
							string[] stringSeparators = new string[] {"|"};
							string[] splitdat = veristr.Split(stringSeparators, StringSplitOptions.None);
							// Each Veri text is split on "|" into 16 slots, and slots past the end
							// of the split throw and become "-999"; for example, "a|b|c" fills
							// slots 0 to 2 and sets the other 13 to "-999".
							for (int y=1;y<17;y++)
							{

								try
								{
									VeriDeposu[j-1,i-1,y-1] = splitdat[y-1];
								}
								catch 
								{
									VeriDeposu[j-1,i-1,y-1] = "-999";
								}

							}
							// A grid row shows the 1-based group number, then slots 5, 0 and 3 of
							// that entry.
							string[] data = new String[] { j.ToString(), VeriDeposu[j-1,i-1,5], VeriDeposu[j-1,i-1,0], VeriDeposu[j-1,i-1,3]};
							dgv_VeriView.Rows.Add(data);

							for(int k = 0;k<dgv_VeriView.ColumnCount;k++)
							{
								// Every cell of the new row takes the color for its group,
								// DGColorTable[j-1], so rows from the same group share one color.
								dgv_VeriView.Rows[dgv_VeriView.RowCount-1].Cells[k].Style.BackColor = DGColorTable[j-1];
							}

						}
						Toplam = Toplam+	GelenVeriSayisi[j-1];
					}


					tb_Message.Text		= ACTIVEPANELNAME+" Verileri Başarıyla Yüklendi...";
					tb_Message.Refresh();

				}
				else 
				{
					tb_Message.Text		= ACTIVEPANELNAME+" Verileri Yükleme Hatası...";
					tb_Message.Refresh();

					try
					{
						// Any exception from AKTARCURRENTSET sends control to the prompt that
						// offers AUTOLOADPANELS.
						AKTARCURRENTSET();
					}
					catch
					{
						DialogResult myResult;
						myResult			= MessageBox.Show(ACTIVEPANELNAME+".xml Dosyası Eksik. Paneller Otomatik Olarak Belirlensin mi?..", "MAESTRO datapanel", MessageBoxButtons.YesNo);
				
						if (myResult == DialogResult.Yes)
						{
							AUTOLOADPANELS();
						}
						else
						{
							// When the user declines, ACTIVEID still moves to the selected row
							// although its file was not loaded.
							ACTIVEID	= SELECTEDPANEL;
							MessageBox.Show(ACTIVEPANELNAME+".xml dosyası eksik!..", "MAESTRO datapanel", MessageBoxButtons.OK);
						}
					}


				}
			}
		}

		/// <summary>
		/// Builds a name from the first word of InpLongName: Turkish letters are changed to ASCII,
		/// the text is uppercased, and "2" is appended until no panel in the grid's first column
		/// matches it case-insensitively.
		/// </summary>
		String MAKEAUTONAME(string InpLongName)
		{
			string symbolname = InpLongName;
			string[] stringSeparators = new string[] {" "};
			// Only the part before the first space is kept; for example, "Kazan Dairesi" becomes
			// "Kazan", then "KAZAN".
			string[] splitdat = symbolname.Split(stringSeparators, StringSplitOptions.None);

			symbolname	= splitdat[0];

			// The dotless ı is mapped to i before ToUpper, so it ends up as I.
			symbolname = symbolname.Replace("ı", "i");
			symbolname = symbolname.Replace("ğ", "g"); 
			symbolname = symbolname.Replace("Ğ", "G");
			symbolname = symbolname.Replace("ç", "c"); 
			symbolname = symbolname.Replace("Ç", "C");
			symbolname = symbolname.Replace("ş", "s"); 
			symbolname = symbolname.Replace("Ş", "S");
			symbolname = symbolname.Replace("ü", "u"); 
			symbolname = symbolname.Replace("Ü", "U");
			symbolname = symbolname.Replace("ö", "o"); 
			symbolname = symbolname.Replace("Ö", "O");

			symbolname	= symbolname.ToUpper();

			// For example, if KAZAN and KAZAN2 are both listed, the loop returns KAZAN22.
			while(true)
			{
				for(int i=0;i<dgv_PanelListesi.RowCount;i++)
				{
					if(dgv_PanelListesi.Rows[i].Cells[0].Value.ToString().ToUpper()	== symbolname)
					{
						symbolname = symbolname+"2";
						// Setting i to -1 makes the for loop restart at row 0 after the increment,
						// so every row is checked again against the lengthened name.
						i = -1;
						continue;
					}
				}
				break;
			}
			return symbolname;
		}

		/// <summary>
		/// If MAESTROportal.xml is absent from the working directory, nothing is loaded and the
		/// grid keeps its current rows.
		/// </summary>
		void LOADINITFILE()
		{

			if(File.Exists("MAESTROportal.xml"))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load("MAESTROportal.xml");
								
				_SelectedPanel		= doc.GetElementsByTagName("SelectedPanel");

				try
				{
					_PanelName			= doc.GetElementsByTagName("PanelName");
				}
				catch
				{
				}


				try
				{
					_AutoStart			= doc.GetElementsByTagName("AutoStart");
				}
				catch
				{
				}

				// The web password is read from the same document before the panel load.
				WEBPASSWORDOKU(doc);
																								
				doc = null;	

				// SelectedPanel is stored 1-based by AYARSAKLA, so subtracting 1 gives a grid row
				// index.
				Int32 EditSelectedPanel		=  Convert.ToInt16(_SelectedPanel[0].InnerText)-1;
												

				// Rows are added in file order and then sorted, so the saved index is applied to
				// the sorted grid.
				dgv_PanelListesi.Rows.Clear();
				for(int i=0;i<_PanelName.Count;i++)
				{
					if(_PanelName[i].InnerText != null && _PanelName[i].InnerText != "")
					{
						string[] data = new String[] {_PanelName[i].InnerText };
						dgv_PanelListesi.Rows.Add(data);	
						// cb_Panel is appended to without being cleared first; CBITEMSRESET
						// rebuilds it from the grid.
						cb_Panel.Items.Add(_PanelName[i].InnerText);					
					}
				}
				dgv_PanelListesi.Sort(dgv_PanelListesi.Columns["PanelAdi"], ListSortDirection.Ascending);



				// The index is clamped to the grid; for example, a saved 9 with 4 rows becomes 3,
				// and with an empty grid it becomes -1 and stays -1.
				if(EditSelectedPanel > dgv_PanelListesi.RowCount-1)
				{
					EditSelectedPanel	= dgv_PanelListesi.RowCount-1;
				}

				if(EditSelectedPanel < 0 && dgv_PanelListesi.RowCount > 0)
				{
					EditSelectedPanel			= 0;
				}

				// Resetting SELECTEDPANEL and ACTIVEID makes LOADNEWPANEL's guard pass for any
				// real row; an index of -1 matches the reset value, and nothing is loaded.
				SELECTEDPANEL			= -1;
				ACTIVEID				= -1;
				LOADNEWPANEL(EditSelectedPanel);


				try
				{
					dgv_PanelListesi.Rows[EditSelectedPanel].Cells[0].Selected	= true;
				}
				catch
				{
					dgv_PanelListesi.Rows[0].Cells[0].Selected	= true;
				}

				try
				{
					cb_Panel.SelectedIndex = EditSelectedPanel;
				}
				catch
				{
					cb_Panel.SelectedIndex = 0;
				}

				// Row colors are refreshed so that panels without an XML file show red.
				DGVCOLORSRESET();
				// The title and ACTIVEPANELNAME come from SELECTEDPANEL as set by LOADNEWPANEL.
				this.Text	= dgv_PanelListesi.Rows[SELECTEDPANEL].Cells["PanelAdi"].Value.ToString()+" MAESTRO datapanel";
				ACTIVEPANELNAME = dgv_PanelListesi.Rows[SELECTEDPANEL].Cells["PanelAdi"].Value.ToString();
			}
		}

		/// <summary>
		/// An empty stored value, or any exception such as a missing tag or a failed decrypt, puts
		/// "admin" in the web password box.
		/// </summary>
		void WEBPASSWORDOKU(XmlDocument doc)
		{
			try
			{
				_WEBPassword		= doc.GetElementsByTagName("WEBPassword");
				if(_WEBPassword[0].InnerText == "")
				{
					tb_WebPassword.Text	= "admin";
				}
				else
				{
					tb_WebPassword.Text	= encdec1.Decrypt(_WEBPassword[0].InnerText,genpass1);
				}
			}
			catch
			{
				tb_WebPassword.Text		= "admin";
			}
		}

		/// <summary>
		/// Rebuilds cb_Panel from the grid in grid order, so combo indices match grid row indices.
		/// </summary>
		void CBITEMSRESET()
		{
			cb_Panel.Items.Clear();
			for(int i=0;i<dgv_PanelListesi.RowCount;i++)
			{
				cb_Panel.Items.Add(dgv_PanelListesi.Rows[i].Cells["PanelAdi"].Value.ToString());
			}
		}

		/// <summary>
		/// Marks each panel cell red when PanelDir holds no XML file with its name and white when
		/// it does.
		/// </summary>
		void DGVCOLORSRESET()
		{
			for(int i=0;i<dgv_PanelListesi.RowCount;i++)
			{
				if(!File.Exists(PanelDir+dgv_PanelListesi.Rows[i].Cells["PanelAdi"].Value.ToString()+".xml"))
				{
					dgv_PanelListesi.Rows[i].Cells["PanelAdi"].Style.BackColor	= Color.Red;
				}
				else
				{
					dgv_PanelListesi.Rows[i].Cells["PanelAdi"].Style.BackColor	= Color.White;
				}
			}
		}

		/// <summary>
		/// Deletes .jpg files under ROOT\IMAGES in the current directory whose names contain
		/// "MSTRGUID_".
		/// </summary>
		public void CLEANIMAGEFILES()
		{
			String ImageDir		= CurrentDir+"\\ROOT\\IMAGES\\";

			DirectoryInfo di = new DirectoryInfo(ImageDir);

			// GetFiles throws if the IMAGES folder does not exist; that case is not caught here.
			FileInfo[] fi = di.GetFiles("*.jpg");

			foreach (FileInfo fiTemp in fi)
			{
				// Each delete has its own catch, so a file that can't be deleted is skipped and
				// the loop goes on.
				try
				{
					if(fiTemp.Name.Contains("MSTRGUID_"))
					{
						File.Delete(fiTemp.FullName);
					}
				}
				catch
				{
				}
			}
		}
		
		/// <summary>
		/// Settings are written before SAVELOG runs.
		/// </summary>
		private void bt_Sakla_Click(object sender, System.EventArgs e)
		{
			AYARSAKLA();
			SAVELOG();
		}

		/// <summary>
		/// Builds the whole settings document as text, with values joined in as they are, so the
		/// panel names and fields go into the XML as typed.
		/// </summary>
		private void AYARSAKLA()
		{
			try
			{
				StringWriter SW = new StringWriter(); // dosyaya ancak tumu yazilinca gecer: yarida kalan yazim ayar dosyasini bozmaz
				SW.WriteLine("<?xml version=\"1.0\"?>");
				SW.WriteLine("<MAESTROportal>");

				SW.WriteLine("  <PanelData>");
				// Panel IDs are 1-based positions in the current grid order, which LOADINITFILE
				// reads back in the same order.
				for(int i=0;i<dgv_PanelListesi.RowCount;i++)
				{
					SW.WriteLine("    <Panel ID=\""+(i+1).ToString()+"\">");
					SW.WriteLine("       <PanelName>"+dgv_PanelListesi.Rows[i].Cells[0].Value.ToString()+"</PanelName>");
					SW.WriteLine("    </Panel>");
				}
				SW.WriteLine("  </PanelData>");
	
				SW.WriteLine("  <GenelData>");
				// SELECTEDPANEL is stored plus one, matching the minus one in LOADINITFILE; -1 is
				// stored as 0.
				SW.WriteLine("       <SelectedPanel>"+(SELECTEDPANEL+1).ToString()+"</SelectedPanel>");
				SW.WriteLine("       <AutoStart>"+cb_AutoStart.Checked.ToString()+"</AutoStart>");
				if(tb_IP.SelectedItem != null)
				{
					SW.WriteLine("       <SelectedIP>"+tb_IP.SelectedItem.ToString()+"</SelectedIP>");
				}
				else
				{
					SW.WriteLine("       <SelectedIP></SelectedIP>");
				}
				SW.WriteLine("       <BroadcastPort>"+tb_HTTPPort.Text+"</BroadcastPort>");				
				// A null SelectedItem here, or in the two combo boxes below, throws, and the catch
				// path runs without writing the file.
				SW.WriteLine("       <BroadcastYontem>"+cb_HTTPYontem.SelectedItem.ToString()+"</BroadcastYontem>");
				SW.WriteLine("       <YenilemeZamani>"+tb_YenilemeAraligi.Text+"</YenilemeZamani>");
				SW.WriteLine("       <SureklilikModu>"+cb_SureklilikModu.Checked.ToString()+"</SureklilikModu>");
				if(tb_WebPassword.Text == null)
				{
					tb_WebPassword.Text="admin";
				}
				// An empty web password is replaced with "admin" before encrypting, so
				// WEBPASSWORDOKU always reads back a non-empty value.
				if(tb_WebPassword.Text == "")
				{
					tb_WebPassword.Text="admin";
				}
				SW.WriteLine("       <WEBPassword>"+encdec1.Encrypt(tb_WebPassword.Text,genpass1)+"</WEBPassword>");
				if(tb_MaxLogNumber.Text == null)
				{
					tb_MaxLogNumber.Text = "1000";
				}
				SW.WriteLine("       <MaxLogNumber>"+tb_MaxLogNumber.Text+"</MaxLogNumber>");
				SW.WriteLine("       <ZamanAraligi>"+cb_ZamanAraligi.SelectedItem.ToString()+"</ZamanAraligi>");
				SW.WriteLine("       <DijiNums>"+cb_DijiNums.SelectedItem.ToString()+"</DijiNums>");
				SW.WriteLine("       <VendorInfo>"+VendorInfo+"</VendorInfo>");
				SW.WriteLine("  </GenelData>");				


				SW.WriteLine("</MAESTROportal>");
				SW.Close();
				File.WriteAllText("MAESTROportal.xml", SW.ToString());

				// After a successful write, the backup copy is overwritten with the new file.
				File.Copy("MAESTROportal.xml","MAESTROportal_BU.xml", true);

				tb_Message.Text		= "Ayarlar Başarıyla Saklandı!...";
				tb_Message.Refresh();

			}
			catch(Exception ex)
			{
				tb_Message.Text		= "Ayarlar Saklanamadı!...";
				tb_Message.Refresh();
				// The one-second pause keeps the failure message on screen before the error is
				// logged.
				Thread.Sleep(1000);


				// Failures are appended with time, message and stack trace to MAESTROportalHR.txt,
				// which RESTARTAPP also writes to.
				StreamWriter	SW	= new StreamWriter("MAESTROportalHR.txt",true);
				SW.WriteLine("Ayarlar Saklanamadı!...");
				SW.WriteLine(DateTime.Now.ToString() + " " + ex.Message);
				SW.WriteLine(ex.StackTrace.ToString());
				SW.Close();
			}
		}

		private void bt_kapat_Click(object sender, System.EventArgs e)
		{
			AYARSAKLA();
			SAVELOG();
			// Environment.Exit ends the process at once, so the form's closing events and Dispose
			// do not run.
			Environment.Exit(0);
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			// Hiding the form and showing the tray icon keeps the application running in the
			// background.
			this.Visible		= false;
			notifyIcon1.Visible	= true;
		}

		/// <summary>
		/// When the continuity checkbox is ticked, disposing the form restarts the application.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				if(notifyIcon1 != null)
				{
					notifyIcon1.Dispose();
				}

				components.Dispose();
			}
			base.Dispose( disposing );

			if(cb_SureklilikModu.Checked)
			{
				// Application.Restart shuts down the current instance and starts a new one.
				Application.Restart();
			}
		}

		/// <summary>
		/// Logs ERRMESSAGE and restarts or just exits, depending on the SureklilikModu value saved
		/// in the settings file rather than the checkbox.
		/// </summary>
		public void RESTARTAPP(string ERRMESSAGE)
		{
			
			XmlDocument doc = new XmlDocument();
			// The file must exist and contain SureklilikModu; otherwise this method throws before
			// it can exit.
			doc.Load("MAESTROportal.xml");

			XmlNodeList SureklilikModu = doc.GetElementsByTagName("SureklilikModu");


			if(Convert.ToBoolean(SureklilikModu[0].InnerText))
			{
				Process proc1 = new Process();
				// The executable is found by a relative name, so the new process depends on the
				// working directory.
				proc1.StartInfo.FileName	= "MAESTROportal.exe";				
			
				StreamWriter	SW	= new StreamWriter("MAESTROportalHR.txt",true);
				SW.WriteLine(ERRMESSAGE+"!...Uygulama Kapanacak Ve Yeniden Başlatılacak!...");
				SW.WriteLine(DateTime.Now.ToString()+ " Yeniden Başlatma İşlemi Yürütülecek...");
				SW.Close();

				if(notifyIcon1 != null)
				{
					// Disposing the NotifyIcon removes its tray icon before the new instance
					// starts.
					notifyIcon1.Dispose();
				}
			
				proc1.Start();
				// The pause gives the new process a second to start before Application.Exit.
				Thread.Sleep(1000);
			}
			else
			{
				MessageBox.Show("Uygulamada Bir Hata Oluşmuştur: " + ERRMESSAGE + "!... Uygulama Kapanacaktır!..", "MAESTRO portal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			Application.Exit();
		}	
		
		/// <summary>
		/// Connects the first log database of the type chosen in cb_db1; a manager is created once
		/// and reused, and OpenDatabase is only called when its state is not "Open".
		/// </summary>
		public void db1Connect()
		{						
			try
			{
				if(cb_db1.SelectedItem.ToString() == "MYSQL")
				{
					if(MYSQLManagerMAIN == null)
					{
						// The MySQL manager receives the database name when it is created, not
						// when it is opened.
						MYSQLManagerMAIN = new MYSQLManager(tb_dbName1.Text);				
					}
					if(MYSQLManagerMAIN.DbManagerState() != "Open")
					{
						MYSQLManagerMAIN.OpenDatabase(tb_host1.Text, tb_port1.Text, tb_user1.Text, tb_password1.Text, tb_timeout1.Text);
					}

					if(MYSQLManagerMAIN.DbManagerState() == "Open")
					{
						pn_db1.BackColor = System.Drawing.Color.LawnGreen;
					}
				}
				else if(cb_db1.SelectedItem.ToString() == "ORACLE")
				{
					if(ORACLEManagerMAIN == null)
					{
						ORACLEManagerMAIN = new ORACLEManager();				
					}

					if(ORACLEManagerMAIN.DbManagerState() != "Open")
					{
						// Oracle uses the SID box and no timeout, while SQL Server below uses the
						// database name and no port.
						ORACLEManagerMAIN.OpenDatabase(tb_host1.Text, tb_port1.Text, tb_sid1.Text, tb_user1.Text, tb_password1.Text);
					}

					if(ORACLEManagerMAIN.DbManagerState() == "Open")
					{
						pn_db1.BackColor = System.Drawing.Color.LawnGreen;
					}
				}
				else if(cb_db1.SelectedItem.ToString() == "SQLSERVER")
				{
					if(SQLSERVERManagerMAIN == null)
					{
						SQLSERVERManagerMAIN = new SQLSERVERManager();
					}

					if(SQLSERVERManagerMAIN.DbManagerState() != "Open")
					{
						SQLSERVERManagerMAIN.OpenDatabase(tb_host1.Text, tb_dbName1.Text, tb_user1.Text, tb_password1.Text, tb_timeout1.Text);
					}

					if(SQLSERVERManagerMAIN.DbManagerState() == "Open")
					{
						pn_db1.BackColor = System.Drawing.Color.LawnGreen;
					}
				}
				else if(cb_db1.SelectedItem.ToString() == "FIREBIRD")
				{
					if(FIREBIRDManagerMAIN == null)
					{
						FIREBIRDManagerMAIN = new FIREBIRDManager();
					}
					if(FIREBIRDManagerMAIN.DbManagerState() != "Open")
					{
						// Firebird opens the file LOGBASE\FDB\<dbName>.FDB; for example, LOGBASE
						// "C:\Log" and name "logdb" give C:\Log\FDB\logdb.FDB.
						FIREBIRDManagerMAIN.OpenDatabase(tb_host1.Text, tb_port1.Text, tb_LOGBASE.Text+"\\FDB\\"+tb_dbName1.Text+".FDB", tb_user1.Text, tb_password1.Text, tb_timeout1.Text);
					}

					if(FIREBIRDManagerMAIN.DbManagerState() == "Open")
					{
						pn_db1.BackColor = System.Drawing.Color.LawnGreen;
					}
				}
				else if(cb_db1.SelectedItem.ToString() == "OLEDB CSV")
				{
					if(OLEDBManagerMAIN == null)
					{
						OLEDBManagerMAIN = new OLEDBManager();
					}

					if(OLEDBManagerMAIN.DbManagerState() != "Open")
					{
						// OLEDB CSV uses the folder LOGBASE\OLEDB as its data source.
						OLEDBManagerMAIN.OpenDatabase(tb_host1.Text, tb_port1.Text, tb_LOGBASE.Text+"\\OLEDB", tb_user1.Text, tb_password1.Text, tb_timeout1.Text);
					}

					if(OLEDBManagerMAIN.DbManagerState() == "Open")
					{
						pn_db1.BackColor = System.Drawing.Color.LawnGreen;
					}					
				}

				// The panel color set above doubles as the success flag for LOGDBON and
				// LOGLOCKTRY.
				if(pn_db1.BackColor == System.Drawing.Color.LawnGreen)
				{
					LOGDBON	= true;
					LOGLOCKTRY = false;
				}


				// This message is shown whenever no exception occurred, whether or not the panel
				// turned green.
				LBMESSAGE("Veri Tabanı İle Bağlantı Kuruldu...");
			}
			catch
			{				
				// Any exception, including a null cb_db1 selection, marks the connection red, sets
				// LOGDBON false and sets LOGLOCKTRY true.
				pn_db1.BackColor = System.Drawing.Color.Red;
				LOGDBON = false;
				LOGLOCKTRY = true;
			}
			pn_db1.Refresh();

		}
	}
}
