/*
 * Main window of a Windows Forms dial-up manager. It lists phone-book entries and lets the user
 * add, delete, edit, rename, import, export, dial and hang up, and it shows live connection
 * statistics. Column widths, dial type and the selected row are read from _ini on Load and written
 * back on Closing. Each handler that changes entries calls setupEntry afterwards to rebuild the
 * list from _dialup. listEntry_SelectedIndexChanged keeps _selectedEntryIndex and
 * _selectedEntryName in step, and the other handlers rely on them. Monitoring is a polling loop on
 * the UI thread that pumps messages until the connection drops or the form is disposed.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Telsano.Setting;
using Telsano.Dialup;

#endregion

namespace DialupMgr
{
	/// <summary>
	/// FormMain の概要の説明です。
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		/// <summary> 必要なデザイナ変数です。 </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Settings store keyed by the form name; values go in and come out as strings and are
		/// parsed by the caller.
		/// </summary>
		private AwIni _ini = new AwIni();
		private AwDialup _dialup = new AwDialup();
		/// <summary>
		/// Set only by listEntry_SelectedIndexChanged and reset by setupEntry when no names come
		/// back; an empty name means no selection, which Delete, Property, Auth and Dial check
		/// before doing anything.
		/// </summary>
		private int _selectedEntryIndex = 0;
		private string _selectedEntryName = "";

		/// <summary>
		/// Re-entry guard for startMonitor: DoEvents inside its loop lets Dial or Update be clicked
		/// again, and this flag makes such a nested call return at once instead of starting a
		/// second loop.
		/// </summary>
		private bool _monitorRunning = false;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuFileExit;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuHelpReadme;
		private System.Windows.Forms.MenuItem menuHelpAbout;
		private System.Windows.Forms.Label labelLine1;
		private System.Windows.Forms.MenuItem menuLine1;
		private System.Windows.Forms.Label labelConnectDuration;
		private System.Windows.Forms.Label labelSentBytes;
		private System.Windows.Forms.Label labelReceivedBytes;
		private System.Windows.Forms.MenuItem menuHelpWebsite;
		private System.Windows.Forms.Label labelConnectSpeed;
		private System.Windows.Forms.Label labelEntryName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ListView listEntry;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonProperty;
		private System.Windows.Forms.Button buttonAuth;
		private System.Windows.Forms.GroupBox groupDialType;
		private System.Windows.Forms.RadioButton radioDialWininet;
		private System.Windows.Forms.RadioButton radioDialRasdlg;
		private System.Windows.Forms.Button buttonDial;
		private System.Windows.Forms.Button buttonUpdate;
		private System.Windows.Forms.Button buttonHangup;
		private System.Windows.Forms.GroupBox groupMonitor;
		private System.Windows.Forms.MenuItem menuFileImport;
		private System.Windows.Forms.MenuItem menuFileExport;

		#region 使用されているリソースに後処理を実行します。

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuFileImport = new System.Windows.Forms.MenuItem();
			this.menuFileExport = new System.Windows.Forms.MenuItem();
			this.menuLine1 = new System.Windows.Forms.MenuItem();
			this.menuFileExit = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHelpReadme = new System.Windows.Forms.MenuItem();
			this.menuHelpWebsite = new System.Windows.Forms.MenuItem();
			this.menuHelpAbout = new System.Windows.Forms.MenuItem();
			this.labelLine1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelConnectDuration = new System.Windows.Forms.Label();
			this.labelSentBytes = new System.Windows.Forms.Label();
			this.labelReceivedBytes = new System.Windows.Forms.Label();
			this.labelConnectSpeed = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.listEntry = new System.Windows.Forms.ListView();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonProperty = new System.Windows.Forms.Button();
			this.buttonAuth = new System.Windows.Forms.Button();
			this.groupDialType = new System.Windows.Forms.GroupBox();
			this.radioDialRasdlg = new System.Windows.Forms.RadioButton();
			this.radioDialWininet = new System.Windows.Forms.RadioButton();
			this.buttonDial = new System.Windows.Forms.Button();
			this.buttonUpdate = new System.Windows.Forms.Button();
			this.buttonHangup = new System.Windows.Forms.Button();
			this.groupMonitor = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelEntryName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupDialType.SuspendLayout();
			this.groupMonitor.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] 
				{
					this.menuFile,
					this.menuHelp
				});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] 
				{
					this.menuFileImport,
					this.menuFileExport,
					this.menuLine1,
					this.menuFileExit
				});
			this.menuFile.Text = "&File";
			// 
			// menuFileImport
			// 
			this.menuFileImport.Index = 0;
			this.menuFileImport.Text = "&Import Entry";
			this.menuFileImport.Click += new System.EventHandler(this.menuFileImport_Click);
			// 
			// menuFileExport
			// 
			this.menuFileExport.Index = 1;
			this.menuFileExport.Text = "&Export Entry";
			this.menuFileExport.Click += new System.EventHandler(this.menuFileExport_Click);
			// 
			// menuLine1
			// 
			this.menuLine1.Index = 2;
			this.menuLine1.Text = "-";
			// 
			// menuFileExit
			// 
			this.menuFileExit.Index = 3;
			this.menuFileExit.Text = "E&xit";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 1;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] 
				{
					this.menuHelpReadme,
					this.menuHelpWebsite,
					this.menuHelpAbout
				});
			this.menuHelp.Text = "&Help";
			// 
			// menuHelpReadme
			// 
			this.menuHelpReadme.Index = 0;
			this.menuHelpReadme.Text = "&Readme";
			this.menuHelpReadme.Click += new System.EventHandler(this.menuHelpReadme_Click);
			// 
			// menuHelpWebsite
			// 
			this.menuHelpWebsite.Index = 1;
			this.menuHelpWebsite.Text = "A&sterworld";
			this.menuHelpWebsite.Click += new System.EventHandler(this.menuHelpWebsite_Click);
			// 
			// menuHelpAbout
			// 
			this.menuHelpAbout.Index = 2;
			this.menuHelpAbout.Text = "&About";
			this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
			// 
			// labelLine1
			// 
			this.labelLine1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelLine1.Name = "labelLine1";
			this.labelLine1.Size = new System.Drawing.Size(600, 2);
			this.labelLine1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(25, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Time";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(25, 95);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 20);
			this.label4.TabIndex = 7;
			this.label4.Text = "Sent";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(25, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 20);
			this.label5.TabIndex = 10;
			this.label5.Text = "Received";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelConnectDuration
			// 
			this.labelConnectDuration.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelConnectDuration.Location = new System.Drawing.Point(110, 45);
			this.labelConnectDuration.Name = "labelConnectDuration";
			this.labelConnectDuration.Size = new System.Drawing.Size(100, 20);
			this.labelConnectDuration.TabIndex = 3;
			this.labelConnectDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSentBytes
			// 
			this.labelSentBytes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSentBytes.Location = new System.Drawing.Point(110, 95);
			this.labelSentBytes.Name = "labelSentBytes";
			this.labelSentBytes.Size = new System.Drawing.Size(100, 20);
			this.labelSentBytes.TabIndex = 8;
			this.labelSentBytes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelReceivedBytes
			// 
			this.labelReceivedBytes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelReceivedBytes.Location = new System.Drawing.Point(110, 120);
			this.labelReceivedBytes.Name = "labelReceivedBytes";
			this.labelReceivedBytes.Size = new System.Drawing.Size(100, 20);
			this.labelReceivedBytes.TabIndex = 11;
			this.labelReceivedBytes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelConnectSpeed
			// 
			this.labelConnectSpeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelConnectSpeed.Location = new System.Drawing.Point(110, 70);
			this.labelConnectSpeed.Name = "labelConnectSpeed";
			this.labelConnectSpeed.Size = new System.Drawing.Size(100, 20);
			this.labelConnectSpeed.TabIndex = 5;
			this.labelConnectSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(25, 70);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Speed";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listEntry
			// 
			this.listEntry.FullRowSelect = true;
			this.listEntry.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listEntry.HideSelection = false;
			this.listEntry.LabelEdit = true;
			this.listEntry.Location = new System.Drawing.Point(15, 20);
			this.listEntry.MultiSelect = false;
			this.listEntry.Name = "listEntry";
			this.listEntry.Size = new System.Drawing.Size(515, 140);
			this.listEntry.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listEntry.TabIndex = 1;
			this.listEntry.View = System.Windows.Forms.View.Details;
			this.listEntry.DoubleClick += new System.EventHandler(this.listEntry_DoubleClick);
			this.listEntry.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listEntry_AfterLabelEdit);
			this.listEntry.SelectedIndexChanged += new System.EventHandler(this.listEntry_SelectedIndexChanged);
			// 
			// buttonAdd
			// 
			this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAdd.Location = new System.Drawing.Point(60, 172);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(100, 24);
			this.buttonAdd.TabIndex = 2;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDelete.Location = new System.Drawing.Point(168, 172);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(100, 24);
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonProperty
			// 
			this.buttonProperty.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonProperty.Location = new System.Drawing.Point(276, 172);
			this.buttonProperty.Name = "buttonProperty";
			this.buttonProperty.Size = new System.Drawing.Size(100, 24);
			this.buttonProperty.TabIndex = 4;
			this.buttonProperty.Text = "Property";
			this.buttonProperty.Click += new System.EventHandler(this.buttonProperty_Click);
			// 
			// buttonAuth
			// 
			this.buttonAuth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAuth.Location = new System.Drawing.Point(384, 172);
			this.buttonAuth.Name = "buttonAuth";
			this.buttonAuth.Size = new System.Drawing.Size(100, 24);
			this.buttonAuth.TabIndex = 5;
			this.buttonAuth.Text = "Auth Data";
			this.buttonAuth.Click += new System.EventHandler(this.buttonAuth_Click);
			// 
			// groupDialType
			// 
			this.groupDialType.Controls.AddRange(new System.Windows.Forms.Control[] 
				{
					this.radioDialRasdlg,
					this.radioDialWininet
				});
			this.groupDialType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupDialType.Location = new System.Drawing.Point(177, 207);
			this.groupDialType.Name = "groupDialType";
			this.groupDialType.Size = new System.Drawing.Size(190, 50);
			this.groupDialType.TabIndex = 6;
			this.groupDialType.TabStop = false;
			this.groupDialType.Text = "Dial Type";
			// 
			// radioDialRasdlg
			// 
			this.radioDialRasdlg.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioDialRasdlg.Location = new System.Drawing.Point(112, 19);
			this.radioDialRasdlg.Name = "radioDialRasdlg";
			this.radioDialRasdlg.Size = new System.Drawing.Size(60, 20);
			this.radioDialRasdlg.TabIndex = 1;
			this.radioDialRasdlg.Text = "rasdlg";
			// 
			// radioDialWininet
			// 
			this.radioDialWininet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioDialWininet.Location = new System.Drawing.Point(30, 19);
			this.radioDialWininet.Name = "radioDialWininet";
			this.radioDialWininet.Size = new System.Drawing.Size(60, 20);
			this.radioDialWininet.TabIndex = 0;
			this.radioDialWininet.Text = "wininet";
			// 
			// buttonDial
			// 
			this.buttonDial.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDial.Location = new System.Drawing.Point(60, 272);
			this.buttonDial.Name = "buttonDial";
			this.buttonDial.Size = new System.Drawing.Size(155, 24);
			this.buttonDial.TabIndex = 7;
			this.buttonDial.Text = "Dial";
			this.buttonDial.Click += new System.EventHandler(this.buttonDial_Click);
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonUpdate.Location = new System.Drawing.Point(223, 272);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(100, 24);
			this.buttonUpdate.TabIndex = 8;
			this.buttonUpdate.Text = "Update";
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			// 
			// buttonHangup
			// 
			this.buttonHangup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHangup.Location = new System.Drawing.Point(329, 272);
			this.buttonHangup.Name = "buttonHangup";
			this.buttonHangup.Size = new System.Drawing.Size(155, 24);
			this.buttonHangup.TabIndex = 9;
			this.buttonHangup.Text = "Hangup";
			this.buttonHangup.Click += new System.EventHandler(this.buttonHangup_Click);
			// 
			// groupMonitor
			// 
			this.groupMonitor.Controls.AddRange(new System.Windows.Forms.Control[] 
				{
					this.label8,
					this.label7,
					this.label6,
					this.labelEntryName,
					this.label1,
					this.label3,
					this.labelConnectDuration,
					this.labelSentBytes,
					this.label2,
					this.label5,
					this.label4,
					this.labelConnectSpeed,
					this.labelReceivedBytes
				});
			this.groupMonitor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupMonitor.Location = new System.Drawing.Point(60, 305);
			this.groupMonitor.Name = "groupMonitor";
			this.groupMonitor.Size = new System.Drawing.Size(424, 155);
			this.groupMonitor.TabIndex = 10;
			this.groupMonitor.TabStop = false;
			this.groupMonitor.Text = "Monitor";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(224, 120);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(50, 20);
			this.label8.TabIndex = 12;
			this.label8.Text = "bytes";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(224, 95);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(50, 20);
			this.label7.TabIndex = 9;
			this.label7.Text = "bytes";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(224, 70);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(50, 20);
			this.label6.TabIndex = 6;
			this.label6.Text = "bps";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelEntryName
			// 
			this.labelEntryName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelEntryName.Location = new System.Drawing.Point(110, 20);
			this.labelEntryName.Name = "labelEntryName";
			this.labelEntryName.Size = new System.Drawing.Size(285, 20);
			this.labelEntryName.TabIndex = 1;
			this.labelEntryName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(25, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FormMain
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(544, 477);
			this.Controls.AddRange(new System.Windows.Forms.Control[] 
				{
					this.groupMonitor,
					this.buttonHangup,
					this.buttonUpdate,
					this.buttonDial,
					this.groupDialType,
					this.buttonAuth,
					this.buttonProperty,
					this.buttonDelete,
					this.buttonAdd,
					this.listEntry,
					this.labelLine1
				});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Telsano Dialup Manager";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.groupDialType.ResumeLayout(false);
			this.groupMonitor.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Entry point; the message loop runs until this form closes.
			Application.Run(new FormMain());
		}

		/// <summary>
		/// パブリック コンストラクタ
		/// </summary>
		public FormMain()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// フォーム読み込み時イベント ハンドラ
		/// </summary>
		private void FormMain_Load(object sender, System.EventArgs e)
		{
			// List View
			int width0 = int.Parse(_ini.GetValue(this.Name, "ColWidth_0", "150"));
			// The width reads are outside any try, so a stored width that int.Parse rejects throws
			// out of Load; the dial-type and index reads below are wrapped.
			int width1 = int.Parse(_ini.GetValue(this.Name, "ColWidth_1", "250"));
			int width2 = int.Parse(_ini.GetValue(this.Name, "ColWidth_2", "110"));
			listEntry.Columns.Add("Name", width0, HorizontalAlignment.Left);
			listEntry.Columns.Add("Modem", width1, HorizontalAlignment.Left);
			listEntry.Columns.Add("Phone Number", width2, HorizontalAlignment.Left);

			// Dial Type
			try
			{
				// Stored as bool.ToString output by FormMain_Closing; if parsing fails neither
				// radio is checked, and buttonDial_Click then takes the non-wininet branch.
				bool wininet = bool.Parse(_ini.GetValue(this.Name, "Wininet", "True"));
				radioDialWininet.Checked = wininet;
				radioDialRasdlg.Checked = !wininet;
			} 
			catch
			{
				// exception handling
			}

			// for Windows 98/Me and Light Edition
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				// Windows 98/Me
				menuFileImport.Enabled = false;
				// On non-NT platforms import, export and rasdlg dialing are disabled, and a saved
				// rasdlg choice is switched to wininet.
				menuFileExport.Enabled = false;
				radioDialRasdlg.Enabled = false;
				if (radioDialRasdlg.Checked)
					radioDialWininet.Checked = true;
			}
			// Checked after the platform test so both restrictions can apply; this edition
			// disables every entry-editing control and in-place renaming and forces wininet
			// dialing.
			if (AppValue.EditionName == "Light Edition")
			{
				// Light Edition
				menuFileImport.Enabled = false;
				menuFileExport.Enabled = false;
				buttonAdd.Enabled = false;
				buttonDelete.Enabled = false;
				buttonProperty.Enabled = false;
				buttonAuth.Enabled = false;
				radioDialWininet.Checked = true;
				radioDialRasdlg.Enabled = false;
				listEntry.LabelEdit = false;
			}

			// load
			_dialup.UpdateConnectData();
			// setupEntry first selects row 0 through _selectedEntryIndex's initial value, then the
			// saved index below overrides it; the monitor is only cleared here, and only Dial or
			// Update start monitoring.
			setupEntry(_selectedEntryIndex);
			initializeMonitor();
			try
			{
				// A saved index at or beyond the row count is skipped, e.g. 5 with 3 rows leaves
				// row 0 selected; a negative one throws from the indexer and is swallowed.
				int idx = int.Parse(_ini.GetValue(this.Name, "SelectedIndex", "0"));
				if (idx < listEntry.Items.Count)
					listEntry.Items[idx].Selected = true;
			}
			catch
			{
				// exception handling
			}
		}

		/// <summary>
		/// フォーム閉じる時イベント ハンドラ
		/// </summary>
		private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// List View
			_ini.WriteValue(this.Name, "ColWidth_0", listEntry.Columns[0].Width.ToString());
			// SelectedIndex is written only when a row is selected, so with no selection the
			// previously stored value stays.
			_ini.WriteValue(this.Name, "ColWidth_1", listEntry.Columns[1].Width.ToString());
			_ini.WriteValue(this.Name, "ColWidth_2", listEntry.Columns[2].Width.ToString());

			// Dial Type
			_ini.WriteValue(this.Name, "Wininet", radioDialWininet.Checked.ToString());

			// save
			if (0 < listEntry.SelectedItems.Count)
				_ini.WriteValue(this.Name, "SelectedIndex", listEntry.SelectedIndices[0].ToString());
		}

		/// <summary>
		/// Import Entry イベント ハンドラ
		/// </summary>
		private void menuFileImport_Click(object sender, System.EventArgs e)
		{
			// Flow: pick a .pbk file, read its entry names, let the user choose some, import each
			// and count failures.
			DialogResult ret;
			int errCount = 0;
			OpenFileDialog fileDlg = new OpenFileDialog();
			fileDlg.Title = "Import Entry";
			fileDlg.Filter = "Phone-book files (*.pbk)|*.pbk";
			fileDlg.CheckFileExists = true;

			ret = fileDlg.ShowDialog();
			// Repaints the form after the dialog closes, before the slower work begins.
			this.Update();

			if (ret == DialogResult.OK)
			{
				string inputFileName = fileDlg.FileName;

				try
				{
					string[] entryNames = _dialup.GetEntryNames(inputFileName);

					if (entryNames==null || entryNames.Length==0)
					{
						string str = "Entry does not exist." + "    ";
						MessageBox.Show(str, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						FormDlgSelectEntry dlg = new FormDlgSelectEntry(entryNames, 0);
						ret = dlg.ShowDialog();
						this.Update();
						if (ret == DialogResult.OK)
						{
							Cursor.Current = Cursors.WaitCursor;
							for (int i=0; i<dlg.SelectedEntryNames.Length; i++)
							{
								// A false result counts as a failure but the loop goes on: with 3
								// names selected and 1 failing, two are imported, errCount is 1
								// and the generic error message is shown.
								bool extFlag = _dialup.ImportEntry(inputFileName, dlg.SelectedEntryNames[i]);
								if (!extFlag)
									errCount++;
							}
							setupEntry(_selectedEntryIndex);
							Cursor.Current = Cursors.Default;
							if (errCount==0)
							{
								string str = "Import completed." + "    ";
								MessageBox.Show(str, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								string str = "Error." + "    ";
								MessageBox.Show(str, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
						dlg.Dispose();
					}
				}
				catch 
				{
					// Any exception from reading or importing ends in the same generic message.
					string str = "Error." + "    ";
					MessageBox.Show(str, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			fileDlg.Dispose();
		}

		/// <summary>
		/// Export Entry イベント ハンドラ
		/// </summary>
		private void menuFileExport_Click(object sender, System.EventArgs e)
		{
			DialogResult ret;
			int errCount = 0;
			string[] entryNames = _dialup.GetEntryNames();
			string str;
			if (entryNames==null || entryNames.Length==0)
			{
				str = "Entry does not exist." + "    ";
				MessageBox.Show(str, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				// The selection dialog starts from the row currently selected in the list.
				FormDlgSelectEntry entryDlg = new FormDlgSelectEntry(entryNames, _selectedEntryIndex);
				ret = entryDlg.ShowDialog();
				this.Update();
				if (ret == DialogResult.OK)
				{
					SaveFileDialog saveDlg = new SaveFileDialog();
					saveDlg.Title = "Export Entry";
					saveDlg.Filter = "Phone-book files (*.pbk)|*.pbk";
					// No overwrite prompt; every selected entry is passed to ExportEntry with the
					// same output file name.
					saveDlg.OverwritePrompt = false;

					ret = saveDlg.ShowDialog();
					this.Update();
					if (ret == DialogResult.OK)
					{
						string outputFileName = saveDlg.FileName;
						Cursor.Current = Cursors.WaitCursor;
						for (int i=0; i<entryDlg.SelectedEntryNames.Length; i++)
						{
							bool extFlag = _dialup.ExportEntry(outputFileName, entryDlg.SelectedEntryNames[i]);
							if (!extFlag)
								errCount++;
						}
						Cursor.Current = Cursors.Default;
						if (errCount==0)
						{
							str = "Export completed." + "    ";
							MessageBox.Show(str, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							str = "Error." + "    ";
							MessageBox.Show(str, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					saveDlg.Dispose();
				}
				entryDlg.Dispose();
			}
		}

		/// <summary>
		/// Exit イベント ハンドラ
		/// </summary>
		private void menuFileExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Readme イベント ハンドラ
		/// </summary>
		private void menuHelpReadme_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Opens the readme next to the executable through the shell's file association;
				// any failure, such as a missing file, shows the message below.
				System.Diagnostics.Process.Start(Application.StartupPath + "\\Readme_En.txt");
			}
			catch
			{
				string str = "Readme file is not found." + "    ";
				MessageBox.Show(str, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Telsano イベント ハンドラ
		/// </summary>
		private void menuHelpWebsite_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Opens the site in the default handler; failures are ignored.
				System.Diagnostics.Process.Start("http://www.telsano.com/en/");
			}
			catch
			{
				// exception handling
			}
		}

		/// <summary>
		/// About イベント ハンドラ
		/// </summary>
		private void menuHelpAbout_Click(object sender, System.EventArgs e)
		{
			FormDlgAbout dlg = new FormDlgAbout();
			// Modal, owned by this form.
			dlg.ShowDialog(this);
			dlg.Dispose();
		}

		/// <summary>
		/// Add イベント ハンドラ
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// add entry
			_dialup.ShowAddEntryDialog(this.Handle);

			// update list
			setupEntry(_selectedEntryIndex);
		}

		/// <summary>
		/// Delete イベント ハンドラ
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if (_selectedEntryName == "")
				return;

			string str = "Do you permit delete?" + "    ";
			DialogResult ret = MessageBox.Show(str, _selectedEntryName, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
			this.Update();
			if (ret == DialogResult.Yes)
			{
				int selIndex = 0;
				// Chooses the row to select after deletion: a row before the last keeps its index,
				// so the next entry moves into it; the last row falls back one. With 4 rows,
				// deleting index 3 gives 2 and deleting index 1 gives 1; with one row, 0.
				if (_selectedEntryIndex < listEntry.Items.Count - 1)
					selIndex = _selectedEntryIndex;
				else if (0 < _selectedEntryIndex)
					selIndex = _selectedEntryIndex - 1;

				// delete entry
				_dialup.DeleteEntry(_selectedEntryName);

				// update list
				setupEntry(selIndex);
			}
		}

		/// <summary>
		/// Property イベント ハンドラ
		/// </summary>
		private void buttonProperty_Click(object sender, System.EventArgs e)
		{
			// The list is rebuilt afterwards because the dialog may change the name, modem or
			// number.
			if (_selectedEntryName == "")
				return;

			// show entry dialog
			_dialup.ShowEntryDialog(this.Handle, _selectedEntryName);

			// update list
			setupEntry(_selectedEntryIndex);
		}

		/// <summary>
		/// Auth Data イベント ハンドラ
		/// </summary>
		private void buttonAuth_Click(object sender, System.EventArgs e)
		{
			if (_selectedEntryName == "")
				return;

			// The username is always written back on OK, but the password only when the dialog
			// reports it was edited, so an untouched password is not overwritten.
			string username = _dialup.GetEntryUserName(_selectedEntryName);
			string password = _dialup.GetEntryPassword(_selectedEntryName);
			FormDlgEditAuth dlg = new FormDlgEditAuth(username, password);
			dlg.Text = _selectedEntryName;
			DialogResult ret = dlg.ShowDialog();
			this.Update();
			if (ret == DialogResult.OK)
			{
				_dialup.SetEntryUserName(_selectedEntryName, dlg.UserName);
				if (dlg.EditPassword)
					_dialup.SetEntryPassword(_selectedEntryName, dlg.Password);
			}
			dlg.Dispose();

			setupEntry(_selectedEntryIndex);
		}

		/// <summary>
		/// Dial イベント ハンドラ
		/// </summary>
		private void buttonDial_Click(object sender, System.EventArgs e)
		{
			if (_selectedEntryName == "")
				return;

			// update
			_dialup.UpdateConnectData();
			// Connection data is refreshed first so an existing connection is seen; if one exists,
			// no dialing happens and no monitor starts.
			if (_dialup.Connected == true)
				return;

			// dial
			bool ret = false;
			// The radio picks the dialing call; only a true result starts the monitor, which keeps
			// this handler running until the connection ends.
			if (radioDialWininet.Checked)
				ret = _dialup.ShowInternetDialDialog(this.Handle, _selectedEntryName);
			else
				ret = _dialup.ShowRasDialDialog(this.Handle, _selectedEntryName);

			// start monitor
			if (ret == true)
				startMonitor();
		}

		/// <summary>
		/// Update イベント ハンドラ
		/// </summary>
		private void buttonUpdate_Click(object sender, System.EventArgs e)
		{
			// The default cursor comes back only when startMonitor returns, which while connected
			// is not until disconnection.
			Cursor.Current = Cursors.WaitCursor;

			// update infomation
			_dialup.UpdateConnectData();
			setupEntry(_selectedEntryIndex);

			// start monitor or initialize monitor
			if (_dialup.Connected == true)
				startMonitor();
			else
				initializeMonitor();

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Hangup イベント ハンドラ
		/// </summary>
		private void buttonHangup_Click(object sender, System.EventArgs e)
		{
			// Labels are not reset here; a running monitor loop ends once Connected reads false.
			Cursor.Current = Cursors.WaitCursor;

			// hangup
			_dialup.HangUp();

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// List View 選択変更イベント ハンドラ
		/// </summary>
		private void listEntry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 選択位置から選択当該インデックスと名称を取得
			if (0 < listEntry.SelectedItems.Count)
			{
				// Updated only while a row is selected, so clearing the selection leaves the
				// previous index and name in place.
				_selectedEntryIndex = listEntry.SelectedItems[0].Index;
				_selectedEntryName = listEntry.SelectedItems[0].Text;
			}
		}

		/// <summary>
		/// List View ラベル編集後イベント ハンドラ
		/// </summary>
		private void listEntry_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// The edit is cancelled so the ListView does not keep the typed text; the row text
			// instead comes from the renamed entry when setupEntry rebuilds the list.
			string newName = e.Label;
			e.CancelEdit = true;

			// rename entry
			_dialup.RenameEntry(_selectedEntryName, newName);

			// update
			setupEntry(_selectedEntryIndex);
		}

		/// <summary>
		/// List View ダブルクリック イベント ハンドラ
		/// </summary>
		private void listEntry_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click does the same as the Property button.
			buttonProperty_Click(null, null);
		}

		/// <summary>
		/// エントリ リスト設定
		/// </summary>
		private void setupEntry(int selectIndex)
		{
			// 更新開始
			listEntry.BeginUpdate();

			// アクセス番号リストを構築
			listEntry.Items.Clear();
			// Rows get modem and phone columns by looking up each name. Because Sorting is
			// Ascending, selectIndex counts sorted rows, not GetEntryNames order. Selecting a row
			// raises SelectedIndexChanged and so updates the selection fields. An empty array or
			// an out-of-range index leaves those fields unchanged; only null resets them.
			string[] entryNames = _dialup.GetEntryNames();
			if (entryNames!=null)
			{
				for (int i=0; i<entryNames.Length; i++)
				{
					string name = entryNames[i];
					string modem = _dialup.GetEntryModemName(name);
					string number = _dialup.GetEntryPhoneNumber(name);
					ListViewItem item = new ListViewItem(new string[]{name, modem, number});
					listEntry.Items.Add(item);
				}
				if (0 <= selectIndex && selectIndex < listEntry.Items.Count)
					listEntry.Items[selectIndex].Selected = true;
			}
			else
			{
				_selectedEntryIndex = 0;
				_selectedEntryName = "";
			}

			// 更新終了
			listEntry.EndUpdate();
		}

		/// <summary>
		/// Monitor 初期化
		/// </summary>
		private void initializeMonitor()
		{
			// Monitor labels back to their idle values.
			this.labelEntryName.Text = "";
			this.labelConnectDuration.Text = "00:00:00";
			this.labelConnectSpeed.Text = "0";
			this.labelSentBytes.Text = "0";
			this.labelReceivedBytes.Text = "0";
		}

		/// <summary>
		/// Monitor 設定
		/// </summary>
		private void setupMonitor()
		{
			this.labelEntryName.Text = _dialup.ConnectEntryName;

			// ConnectDuration is taken as milliseconds: 3,725,500 gives 3725 s, hour 1, minute 62
			// - 60 = 2, second 3725 - 3720 = 5, shown as "01:02:05"; hours past 99 show more
			// digits.
			int duration = (int)Math.Floor((double)_dialup.ConnectDuration / 1000);
			int hour = (int)Math.Floor((double)duration / 3600);
			int minute = (int)Math.Floor((double)duration / 60) - hour * 60;
			int second = duration - (hour * 3600 + minute * 60);
			this.labelConnectDuration.Text = hour.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00");

			// "#,##0" groups thousands with the current culture's separator, e.g. 1234567 as
			// "1,234,567" under en-US.
			this.labelConnectSpeed.Text = _dialup.ConnectSpeed.ToString("#,##0");
			this.labelSentBytes.Text = _dialup.SentBytes.ToString("#,##0");
			this.labelReceivedBytes.Text = _dialup.ReceivedBytes.ToString("#,##0");
		}

		/// <summary>
		/// Monitor スタート
		/// </summary>
		private void startMonitor()
		{
			if (_monitorRunning)
				return;

			_monitorRunning = true;
			setupMonitor();
			long tickStartTime = System.DateTime.Now.Ticks;
			// Runs on the UI thread: DoEvents keeps the window responsive, each pass sleeps 100
			// ms, and the labels refresh once more than a second of ticks has passed. IsDisposed
			// ends the loop if the form closed during DoEvents.
			while (_dialup.Connected && !this.IsDisposed)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(100);

				if (TimeSpan.TicksPerSecond < System.DateTime.Now.Ticks - tickStartTime)
				{
					// Checked again because the connection or the form may have changed during
					// DoEvents and the sleep.
					if (_dialup.Connected && !this.IsDisposed)
						setupMonitor();
					tickStartTime = System.DateTime.Now.Ticks;
				}
			}
			// Cleared so a later Dial or Update can start monitoring again.
			_monitorRunning = false;
		}
	}
}
