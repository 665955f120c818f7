using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telsano.Setting;
using Telsano.Dialup;

public class FormMain : System.Windows.Forms.Form
{
    #region Windows Designer Generated Code
    [System.Diagnostics.DebuggerStepThrough()]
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
        this.groupMonitor = new System.Windows.Forms.GroupBox();
        this.label8 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.labelEntryName = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.labelConnectDuration = new System.Windows.Forms.Label();
        this.labelSentBytes = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.labelConnectSpeed = new System.Windows.Forms.Label();
        this.labelReceivedBytes = new System.Windows.Forms.Label();
        this.buttonHangup = new System.Windows.Forms.Button();
        this.buttonUpdate = new System.Windows.Forms.Button();
        this.buttonDial = new System.Windows.Forms.Button();
        this.groupDialType = new System.Windows.Forms.GroupBox();
        this.radioDialRasdlg = new System.Windows.Forms.RadioButton();
        this.radioDialWininet = new System.Windows.Forms.RadioButton();
        this.buttonAuth = new System.Windows.Forms.Button();
        this.buttonProperty = new System.Windows.Forms.Button();
        this.buttonDelete = new System.Windows.Forms.Button();
        this.buttonAdd = new System.Windows.Forms.Button();
        this.listEntry = new System.Windows.Forms.ListView();
        this.groupMonitor.SuspendLayout();
        this.groupDialType.SuspendLayout();
        this.SuspendLayout();

        //==//
        //mainMenu1
        //==//
        this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.menuFile,
        this.menuHelp});

        //==//
        //menuFile
        //==//
        this.menuFile.Index = 0;
        this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.menuFileImport,
        this.menuFileExport,
        this.menuLine1,
        this.menuFileExit});
        this.menuFile.Text = "&File";

        //==//
        //menuFileImport
        //==//
        this.menuFileImport.Index = 0;
        this.menuFileImport.Text = "&Import Entry";

        //==//
        //menuFileExport
        //==//
        this.menuFileExport.Index = 1;
        this.menuFileExport.Text = "&Export Entry";

        //==//
        //menuLine1
        //==//
        this.menuLine1.Index = 2;
        this.menuLine1.Text = "-";

        //==//
        //menuFileExit
        //==//
        this.menuFileExit.Index = 3;
        this.menuFileExit.Text = "E&xit";

        //==//
        //menuHelp
        //==//
        this.menuHelp.Index = 1;
        this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.menuHelpReadme,
        this.menuHelpWebsite,
        this.menuHelpAbout});
        this.menuHelp.Text = "&Help";

        //==//
        //menuHelpReadme
        //==//
        this.menuHelpReadme.Index = 0;
        this.menuHelpReadme.Text = "&Readme";

        //==//
        //menuHelpWebsite
        //==//
        this.menuHelpWebsite.Index = 1;
        this.menuHelpWebsite.Text = "A&sterworld";

        //==//
        //menuHelpAbout
        //==//
        this.menuHelpAbout.Index = 2;
        this.menuHelpAbout.Text = "&About";

        //==//
        //labelLine1
        //==//
        this.labelLine1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelLine1.Name = "labelLine1";
        this.labelLine1.Size = new System.Drawing.Size(600, 2);
        this.labelLine1.TabIndex = 0;

        //==//
        //groupMonitor
        //==//
        this.groupMonitor.Controls.AddRange(new System.Windows.Forms.Control[] {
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
        this.labelReceivedBytes});
        this.groupMonitor.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.groupMonitor.Location = new System.Drawing.Point(60, 305);
        this.groupMonitor.Name = "groupMonitor";
        this.groupMonitor.Size = new System.Drawing.Size(424, 155);
        this.groupMonitor.TabIndex = 10;
        this.groupMonitor.TabStop = false;
        this.groupMonitor.Text = "Monitor";

        //==//
        //label8
        //==//
        this.label8.Location = new System.Drawing.Point(224, 120);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(50, 20);
        this.label8.TabIndex = 12;
        this.label8.Text = "bytes";
        this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //==//
        //label7
        //==//
        this.label7.Location = new System.Drawing.Point(224, 95);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(50, 20);
        this.label7.TabIndex = 9;
        this.label7.Text = "bytes";
        this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //==//
        //label6
        //==//
        this.label6.Location = new System.Drawing.Point(224, 70);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(50, 20);
        this.label6.TabIndex = 6;
        this.label6.Text = "bps";
        this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //==//
        //labelEntryName
        //==//
        this.labelEntryName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelEntryName.Location = new System.Drawing.Point(110, 20);
        this.labelEntryName.Name = "labelEntryName";
        this.labelEntryName.Size = new System.Drawing.Size(285, 20);
        this.labelEntryName.TabIndex = 1;
        this.labelEntryName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //==//
        //label1
        //==//
        this.label1.Location = new System.Drawing.Point(25, 20);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(80, 20);
        this.label1.TabIndex = 0;
        this.label1.Text = "Name";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //==//
        //label3
        //==//
        this.label3.Location = new System.Drawing.Point(25, 70);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(80, 20);
        this.label3.TabIndex = 4;
        this.label3.Text = "Speed";
        this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //==//
        //labelConnectDuration
        //==//
        this.labelConnectDuration.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelConnectDuration.Location = new System.Drawing.Point(110, 45);
        this.labelConnectDuration.Name = "labelConnectDuration";
        this.labelConnectDuration.Size = new System.Drawing.Size(100, 20);
        this.labelConnectDuration.TabIndex = 3;
        this.labelConnectDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        //==//
        //labelSentBytes
        //==//
        this.labelSentBytes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelSentBytes.Location = new System.Drawing.Point(110, 95);
        this.labelSentBytes.Name = "labelSentBytes";
        this.labelSentBytes.Size = new System.Drawing.Size(100, 20);
        this.labelSentBytes.TabIndex = 8;
        this.labelSentBytes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        //==//
        //label2
        //==//
        this.label2.Location = new System.Drawing.Point(25, 45);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(80, 20);
        this.label2.TabIndex = 2;
        this.label2.Text = "Time";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //==//
        //label5
        //==//
        this.label5.Location = new System.Drawing.Point(25, 120);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(80, 20);
        this.label5.TabIndex = 10;
        this.label5.Text = "Received";
        this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //==//
        //label4
        //==//
        this.label4.Location = new System.Drawing.Point(25, 95);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(80, 20);
        this.label4.TabIndex = 7;
        this.label4.Text = "Sent";
        this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //==//
        //labelConnectSpeed
        //==//
        this.labelConnectSpeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelConnectSpeed.Location = new System.Drawing.Point(110, 70);
        this.labelConnectSpeed.Name = "labelConnectSpeed";
        this.labelConnectSpeed.Size = new System.Drawing.Size(100, 20);
        this.labelConnectSpeed.TabIndex = 5;
        this.labelConnectSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        //==//
        //labelReceivedBytes
        //==//
        this.labelReceivedBytes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelReceivedBytes.Location = new System.Drawing.Point(110, 120);
        this.labelReceivedBytes.Name = "labelReceivedBytes";
        this.labelReceivedBytes.Size = new System.Drawing.Size(100, 20);
        this.labelReceivedBytes.TabIndex = 11;
        this.labelReceivedBytes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        //==//
        //buttonHangup
        //==//
        this.buttonHangup.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.buttonHangup.Location = new System.Drawing.Point(329, 272);
        this.buttonHangup.Name = "buttonHangup";
        this.buttonHangup.Size = new System.Drawing.Size(155, 24);
        this.buttonHangup.TabIndex = 9;
        this.buttonHangup.Text = "Hangup";

        //==//
        //buttonUpdate
        //==//
        this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.buttonUpdate.Location = new System.Drawing.Point(223, 272);
        this.buttonUpdate.Name = "buttonUpdate";
        this.buttonUpdate.Size = new System.Drawing.Size(100, 24);
        this.buttonUpdate.TabIndex = 8;
        this.buttonUpdate.Text = "Update";

        //==//
        //buttonDial
        //==//
        this.buttonDial.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.buttonDial.Location = new System.Drawing.Point(60, 272);
        this.buttonDial.Name = "buttonDial";
        this.buttonDial.Size = new System.Drawing.Size(155, 24);
        this.buttonDial.TabIndex = 7;
        this.buttonDial.Text = "Dial";

        //==//
        //groupDialType
        //==//
        this.groupDialType.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.radioDialRasdlg,
        this.radioDialWininet});
        this.groupDialType.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.groupDialType.Location = new System.Drawing.Point(177, 207);
        this.groupDialType.Name = "groupDialType";
        this.groupDialType.Size = new System.Drawing.Size(190, 50);
        this.groupDialType.TabIndex = 6;
        this.groupDialType.TabStop = false;
        this.groupDialType.Text = "Dial Type";

        //==//
        //radioDialRasdlg
        //==//
        this.radioDialRasdlg.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.radioDialRasdlg.Location = new System.Drawing.Point(112, 19);
        this.radioDialRasdlg.Name = "radioDialRasdlg";
        this.radioDialRasdlg.Size = new System.Drawing.Size(60, 20);
        this.radioDialRasdlg.TabIndex = 1;
        this.radioDialRasdlg.Text = "rasdlg";

        //==//
        //radioDialWininet
        //==//
        this.radioDialWininet.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.radioDialWininet.Location = new System.Drawing.Point(30, 19);
        this.radioDialWininet.Name = "radioDialWininet";
        this.radioDialWininet.Size = new System.Drawing.Size(60, 20);
        this.radioDialWininet.TabIndex = 0;
        this.radioDialWininet.Text = "wininet";

        //==//
        //buttonAuth
        //==//
        this.buttonAuth.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.buttonAuth.Location = new System.Drawing.Point(384, 172);
        this.buttonAuth.Name = "buttonAuth";
        this.buttonAuth.Size = new System.Drawing.Size(100, 24);
        this.buttonAuth.TabIndex = 5;
        this.buttonAuth.Text = "Auth Data";

        //==//
        //buttonProperty
        //==//
        this.buttonProperty.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.buttonProperty.Location = new System.Drawing.Point(276, 172);
        this.buttonProperty.Name = "buttonProperty";
        this.buttonProperty.Size = new System.Drawing.Size(100, 24);
        this.buttonProperty.TabIndex = 4;
        this.buttonProperty.Text = "Property";

        //==//
        //buttonDelete
        //==//
        this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.buttonDelete.Location = new System.Drawing.Point(168, 172);
        this.buttonDelete.Name = "buttonDelete";
        this.buttonDelete.Size = new System.Drawing.Size(100, 24);
        this.buttonDelete.TabIndex = 3;
        this.buttonDelete.Text = "Delete";

        //==//
        //buttonAdd
        //==//
        this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.buttonAdd.Location = new System.Drawing.Point(60, 172);
        this.buttonAdd.Name = "buttonAdd";
        this.buttonAdd.Size = new System.Drawing.Size(100, 24);
        this.buttonAdd.TabIndex = 2;
        this.buttonAdd.Text = "Add";

        //==//
        //listEntry
        //==//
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

        //==//
        //FormMain
        //==//
        this.AutoScale = false;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
        this.ClientSize = new System.Drawing.Size(544, 477);
        this.Controls.AddRange(new System.Windows.Forms.Control[] {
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
        this.labelLine1});
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Menu = this.mainMenu1;
        this.Name = "FormMain";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Telsano Dialup Manager";
        this.groupMonitor.ResumeLayout(false);
        this.groupDialType.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.Button _buttonAdd;
    private System.Windows.Forms.Button _buttonDelete;
    private System.Windows.Forms.Button _buttonProperty;
    private System.Windows.Forms.Button _buttonAuth;
    private System.Windows.Forms.RadioButton _radioDialWininet;
    private System.Windows.Forms.ListView _listEntry;
    private System.Windows.Forms.RadioButton _radioDialRasdlg;
    private System.Windows.Forms.GroupBox _groupDialType;
    private System.Windows.Forms.MainMenu _mainMenu1;
    private System.Windows.Forms.MenuItem _menuFile;
    private System.Windows.Forms.MenuItem _menuFileImport;
    private System.Windows.Forms.Button _buttonDial;
    private System.Windows.Forms.Label _label6;
    private System.Windows.Forms.MenuItem _menuFileExport;
    private System.Windows.Forms.MenuItem _menuLine1;
    private System.Windows.Forms.Button _buttonUpdate;
    private System.Windows.Forms.Label _label3;
    private System.Windows.Forms.MenuItem _menuFileExit;
    private System.Windows.Forms.Label _label1;
    private System.Windows.Forms.MenuItem _menuHelp;
    private System.Windows.Forms.Button _buttonHangup;
    private System.Windows.Forms.MenuItem _menuHelpReadme;
    private System.Windows.Forms.MenuItem _menuHelpWebsite;
    private System.Windows.Forms.MenuItem _menuHelpAbout;
    private System.Windows.Forms.Label _labelReceivedBytes;
    private System.Windows.Forms.Label _labelLine1;
    private System.Windows.Forms.Label _label4;
    private System.Windows.Forms.GroupBox _groupMonitor;
    private System.Windows.Forms.Label _labelConnectSpeed;
    private System.Windows.Forms.Label _label8;
    private System.Windows.Forms.Label _label2;
    private System.Windows.Forms.Label _label7;
    private System.Windows.Forms.Label _labelSentBytes;
    private System.Windows.Forms.Label _labelConnectDuration;
    private System.Windows.Forms.Label _label5;
    private System.Windows.Forms.Label _labelEntryName;

    internal virtual System.Windows.Forms.MainMenu mainMenu1
    {
        get
        {
            return _mainMenu1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _mainMenu1 = value;
        }
    }
    internal virtual System.Windows.Forms.MenuItem menuFile
    {
        get
        {
            return _menuFile;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _menuFile = value;
        }
    }
    internal virtual System.Windows.Forms.MenuItem menuFileImport
    {
        get
        {
            return _menuFileImport;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_menuFileImport != null)
            {
                _menuFileImport.Click -= new System.EventHandler(menuFileImport_Click);
            }
            _menuFileImport = value;
            if (_menuFileImport != null)
            {
                _menuFileImport.Click += new System.EventHandler(menuFileImport_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.MenuItem menuFileExport
    {
        get
        {
            return _menuFileExport;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_menuFileExport != null)
            {
                _menuFileExport.Click -= new System.EventHandler(menuFileExport_Click);
            }
            _menuFileExport = value;
            if (_menuFileExport != null)
            {
                _menuFileExport.Click += new System.EventHandler(menuFileExport_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.MenuItem menuLine1
    {
        get
        {
            return _menuLine1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _menuLine1 = value;
        }
    }
    internal virtual System.Windows.Forms.MenuItem menuFileExit
    {
        get
        {
            return _menuFileExit;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_menuFileExit != null)
            {
                _menuFileExit.Click -= new System.EventHandler(menuFileExit_Click);
            }
            _menuFileExit = value;
            if (_menuFileExit != null)
            {
                _menuFileExit.Click += new System.EventHandler(menuFileExit_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.MenuItem menuHelp
    {
        get
        {
            return _menuHelp;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _menuHelp = value;
        }
    }
    internal virtual System.Windows.Forms.MenuItem menuHelpReadme
    {
        get
        {
            return _menuHelpReadme;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_menuHelpReadme != null)
            {
                _menuHelpReadme.Click -= new System.EventHandler(menuHelpReadme_Click);
            }
            _menuHelpReadme = value;
            if (_menuHelpReadme != null)
            {
                _menuHelpReadme.Click += new System.EventHandler(menuHelpReadme_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.MenuItem menuHelpWebsite
    {
        get
        {
            return _menuHelpWebsite;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_menuHelpWebsite != null)
            {
                _menuHelpWebsite.Click -= new System.EventHandler(menuHelpWebsite_Click);
            }
            _menuHelpWebsite = value;
            if (_menuHelpWebsite != null)
            {
                _menuHelpWebsite.Click += new System.EventHandler(menuHelpWebsite_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.MenuItem menuHelpAbout
    {
        get
        {
            return _menuHelpAbout;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_menuHelpAbout != null)
            {
                _menuHelpAbout.Click -= new System.EventHandler(menuHelpAbout_Click);
            }
            _menuHelpAbout = value;
            if (_menuHelpAbout != null)
            {
                _menuHelpAbout.Click += new System.EventHandler(menuHelpAbout_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.ListView listEntry
    {
        get
        {
            return _listEntry;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_listEntry != null)
            {
                _listEntry.DoubleClick -= new System.EventHandler(listEntry_DoubleClick);
                _listEntry.AfterLabelEdit -= new System.Windows.Forms.LabelEditEventHandler(listEntry_AfterLabelEdit);
                _listEntry.SelectedIndexChanged -= new System.EventHandler(listEntry_SelectedIndexChanged);
            }
            _listEntry = value;
            if (_listEntry != null)
            {
                _listEntry.DoubleClick += new System.EventHandler(listEntry_DoubleClick);
                _listEntry.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(listEntry_AfterLabelEdit);
                _listEntry.SelectedIndexChanged += new System.EventHandler(listEntry_SelectedIndexChanged);
            }
        }
    }
    private System.Windows.Forms.Label labelLine1
    {
        get
        {
            return _labelLine1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _labelLine1 = value;
        }
    }
    internal virtual System.Windows.Forms.GroupBox groupMonitor
    {
        get
        {
            return _groupMonitor;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _groupMonitor = value;
        }
    }
    internal virtual System.Windows.Forms.Label label8
    {
        get
        {
            return _label8;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label8 = value;
        }
    }
    internal virtual System.Windows.Forms.Label label7
    {
        get
        {
            return _label7;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label7 = value;
        }
    }
    internal virtual System.Windows.Forms.Label label6
    {
        get
        {
            return _label6;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label6 = value;
        }
    }
    internal virtual System.Windows.Forms.Label labelEntryName
    {
        get
        {
            return _labelEntryName;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _labelEntryName = value;
        }
    }
    internal virtual System.Windows.Forms.Label label1
    {
        get
        {
            return _label1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label1 = value;
        }
    }
    internal virtual System.Windows.Forms.Label label3
    {
        get
        {
            return _label3;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label3 = value;
        }
    }
    internal virtual System.Windows.Forms.Label labelConnectDuration
    {
        get
        {
            return _labelConnectDuration;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _labelConnectDuration = value;
        }
    }
    internal virtual System.Windows.Forms.Label labelSentBytes
    {
        get
        {
            return _labelSentBytes;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _labelSentBytes = value;
        }
    }
    internal virtual System.Windows.Forms.Label label2
    {
        get
        {
            return _label2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label2 = value;
        }
    }
    internal virtual System.Windows.Forms.Label label5
    {
        get
        {
            return _label5;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label5 = value;
        }
    }
    internal virtual System.Windows.Forms.Label label4
    {
        get
        {
            return _label4;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label4 = value;
        }
    }
    internal virtual System.Windows.Forms.Label labelConnectSpeed
    {
        get
        {
            return _labelConnectSpeed;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _labelConnectSpeed = value;
        }
    }
    internal virtual System.Windows.Forms.Label labelReceivedBytes
    {
        get
        {
            return _labelReceivedBytes;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _labelReceivedBytes = value;
        }
    }
    internal virtual System.Windows.Forms.Button buttonHangup
    {
        get
        {
            return _buttonHangup;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_buttonHangup != null)
            {
                _buttonHangup.Click -= new System.EventHandler(buttonHangup_Click);
            }
            _buttonHangup = value;
            if (_buttonHangup != null)
            {
                _buttonHangup.Click += new System.EventHandler(buttonHangup_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.Button buttonUpdate
    {
        get
        {
            return _buttonUpdate;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_buttonUpdate != null)
            {
                _buttonUpdate.Click -= new System.EventHandler(buttonUpdate_Click);
            }
            _buttonUpdate = value;
            if (_buttonUpdate != null)
            {
                _buttonUpdate.Click += new System.EventHandler(buttonUpdate_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.Button buttonDial
    {
        get
        {
            return _buttonDial;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_buttonDial != null)
            {
                _buttonDial.Click -= new System.EventHandler(buttonDial_Click);
            }
            _buttonDial = value;
            if (_buttonDial != null)
            {
                _buttonDial.Click += new System.EventHandler(buttonDial_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.Button buttonAdd
    {
        get
        {
            return _buttonAdd;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_buttonAdd != null)
            {
                _buttonAdd.Click -= new System.EventHandler(buttonAdd_Click);
            }
            _buttonAdd = value;
            if (_buttonAdd != null)
            {
                _buttonAdd.Click += new System.EventHandler(buttonAdd_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.GroupBox groupDialType
    {
        get
        {
            return _groupDialType;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _groupDialType = value;
        }
    }
    internal virtual System.Windows.Forms.RadioButton radioDialRasdlg
    {
        get
        {
            return _radioDialRasdlg;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _radioDialRasdlg = value;
        }
    }
    internal virtual System.Windows.Forms.RadioButton radioDialWininet
    {
        get
        {
            return _radioDialWininet;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _radioDialWininet = value;
        }
    }
    internal virtual System.Windows.Forms.Button buttonDelete
    {
        get
        {
            return _buttonDelete;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_buttonDelete != null)
            {
                _buttonDelete.Click -= new System.EventHandler(buttonDelete_Click);
            }
            _buttonDelete = value;
            if (_buttonDelete != null)
            {
                _buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.Button buttonAuth
    {
        get
        {
            return _buttonAuth;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_buttonAuth != null)
            {
                _buttonAuth.Click -= new System.EventHandler(buttonAuth_Click);
            }
            _buttonAuth = value;
            if (_buttonAuth != null)
            {
                _buttonAuth.Click += new System.EventHandler(buttonAuth_Click);
            }
        }
    }
    internal virtual System.Windows.Forms.Button buttonProperty
    {
        get
        {
            return _buttonProperty;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_buttonProperty != null)
            {
                _buttonProperty.Click -= new System.EventHandler(buttonProperty_Click);
            }
            _buttonProperty = value;
            if (_buttonProperty != null)
            {
                _buttonProperty.Click += new System.EventHandler(buttonProperty_Click);
            }
        }
    }

    //Form overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components;
    private Telsano.Setting.AwIni _ini = new Telsano.Setting.AwIni();
    private Telsano.Dialup.AwDialup _dialup = new Telsano.Dialup.AwDialup();
    private int _selectedEntryIndex;
    private string _selectedEntryName;
    private bool _monitorRunning;

    public FormMain()
    {
        this.Load += new System.EventHandler(this.FormMain_Load);
        this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
        _selectedEntryIndex = 0;
        _selectedEntryName = "";
        _monitorRunning = false;
        InitializeComponent();
    }

    //Form Event Procedures

    private void FormMain_Load(System.Object sender, System.EventArgs e)
    {

        int colWidth0, colWidth1, colWidth2;
        bool bufBool;

        colWidth0 = int.Parse(_ini.GetValue(this.Name, "ColWidth_0", "150"));
        colWidth1 = int.Parse(_ini.GetValue(this.Name, "ColWidth_1", "250"));
        colWidth2 = int.Parse(_ini.GetValue(this.Name, "ColWidth_2", "110"));
        this.listEntry.Columns.Add("Name", colWidth0, System.Windows.Forms.HorizontalAlignment.Left);
        this.listEntry.Columns.Add("Modem", colWidth1, System.Windows.Forms.HorizontalAlignment.Left);
        this.listEntry.Columns.Add("Phone Number", colWidth2, System.Windows.Forms.HorizontalAlignment.Left);
        try
        {
            bufBool = bool.Parse(_ini.GetValue(this.Name, "Wininet", "True"));
            this.radioDialWininet.Checked = bufBool;
            this.radioDialRasdlg.Checked = !bufBool;
        }
        catch (System.Exception)
        {
        }

        if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT)
        {
            this.menuFileImport.Enabled = false;
            this.menuFileExport.Enabled = false;
            this.radioDialRasdlg.Enabled = false;
            if (this.radioDialRasdlg.Checked == true)
            {
                this.radioDialWininet.Checked = true;
            }
        }

        if (AppValue.EditionName.CompareTo("Light Edition") == 0)
        {
            this.menuFileImport.Enabled = false;
            this.menuFileExport.Enabled = false;
            this.buttonAdd.Enabled = false;
            this.buttonDelete.Enabled = false;
            this.buttonProperty.Enabled = false;
            this.buttonAuth.Enabled = false;
            this.radioDialWininet.Checked = true;
            this.radioDialRasdlg.Enabled = false;
            this.listEntry.LabelEdit = false;
        }

        _dialup.UpdateConnectData();
        setupEntry(_selectedEntryIndex);
        initializeMonitor();

        //==//
        //restore selected entry index of listEntry
        //==//
        try
        {
            int bufInt = int.Parse(_ini.GetValue(this.Name, "SelectedIndex", "0"));
            if (bufInt < this.listEntry.Items.Count)
            {
                this.listEntry.Items[bufInt].Selected = true;
            }
        }
        catch (System.Exception)
        {
        }

    }

    private void FormMain_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
    {

        _ini.WriteValue(this.Name, "ColWidth_0", this.listEntry.Columns[0].Width.ToString());
        _ini.WriteValue(this.Name, "ColWidth_1", this.listEntry.Columns[1].Width.ToString());
        _ini.WriteValue(this.Name, "ColWidth_2", this.listEntry.Columns[2].Width.ToString());
        _ini.WriteValue(this.Name, "Wininet", this.radioDialWininet.Checked.ToString());
        if (0 < this.listEntry.SelectedItems.Count)
        {
            _ini.WriteValue(this.Name, "SelectedIndex", this.listEntry.SelectedIndices[0].ToString());
        }

    }

    //Menu Event Procedures

    private void menuFileImport_Click(System.Object sender, System.EventArgs e)
    {

        System.Windows.Forms.OpenFileDialog openFileDialog1;
        int errorCount = 0;

        openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        openFileDialog1.Title = "Import Entry";
        openFileDialog1.Filter =
            "Phone-book files (*.pbk)|*.pbk";
        openFileDialog1.CheckFileExists = true;

        System.Windows.Forms.DialogResult bufDg = openFileDialog1.ShowDialog();
        this.Update();
        if (bufDg == System.Windows.Forms.DialogResult.OK)
        {

            string bufFileName = openFileDialog1.FileName;
            string[] bufArrEntryNames;
            string bufMsg;

            try
            {
                bufArrEntryNames = _dialup.GetEntryNames(bufFileName);
                if (bufArrEntryNames == null || bufArrEntryNames.Length == 0)
                {
                    bufMsg = "Entry does not exist." + "    ";
                    System.Windows.Forms.MessageBox.Show(bufMsg, "Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    openFileDialog1.Dispose();
                    return;
                }

                FormDlgSelectEntry formDlgSelectEntry1 = new FormDlgSelectEntry(bufArrEntryNames, 0);

                bufDg = formDlgSelectEntry1.ShowDialog();
                this.Update();
                if (bufDg == System.Windows.Forms.DialogResult.OK)
                {

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    for (int i = 0; i <= formDlgSelectEntry1.SelectedEntryNames.Length - 1; i++)
                    {
                        bool bufBool;
                        bufBool = _dialup.ImportEntry(bufFileName, formDlgSelectEntry1.SelectedEntryNames[i]);
                        if (!bufBool)
                        {
                            errorCount = errorCount + 1;
                        }
                    }

                    setupEntry(_selectedEntryIndex);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    if (errorCount == 0)
                    {
                        bufMsg = "Import completed." + "    ";
                        System.Windows.Forms.MessageBox.Show(bufMsg, "Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        bufMsg = "Error." + "    ";
                        System.Windows.Forms.MessageBox.Show(bufMsg, "Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }

                }
                formDlgSelectEntry1.Dispose();
            }
            catch (System.Exception)
            {
                bufMsg = "Error." + "    ";
                System.Windows.Forms.MessageBox.Show(bufMsg, "Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }

        }
        openFileDialog1.Dispose();

    }
    private void menuFileExport_Click(System.Object sender, System.EventArgs e)
    {

        string[] bufArrEntryName;
        int errorCount = 0;

        bufArrEntryName = _dialup.GetEntryNames();
        if (bufArrEntryName == null || bufArrEntryName.Length == 0)
        {
            string bufMsg;
            bufMsg = "Entry does not exist." + "    ";
            System.Windows.Forms.MessageBox.Show(bufMsg, "Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
        else
        {

            FormDlgSelectEntry formDlgSelectEntry1 = new FormDlgSelectEntry(bufArrEntryName, _selectedEntryIndex);

            System.Windows.Forms.DialogResult bufDg = formDlgSelectEntry1.ShowDialog();
            this.Update();
            if (bufDg == System.Windows.Forms.DialogResult.OK)
            {

                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Title = "Export Entry";
                saveFileDialog1.Filter =
                    "Phone-book files (*.pbk)|*.pbk";
                saveFileDialog1.OverwritePrompt = false;

                bufDg = saveFileDialog1.ShowDialog();
                this.Update();
                if (bufDg == System.Windows.Forms.DialogResult.OK)
                {

                    string bufFileName = saveFileDialog1.FileName;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    for (int i = 0; i <= formDlgSelectEntry1.SelectedEntryNames.Length - 1; i++)
                    {
                        bool bufBool;
                        bufBool = _dialup.ExportEntry(bufFileName, formDlgSelectEntry1.SelectedEntryNames[i]);
                        if (!bufBool)
                        {
                            errorCount = errorCount + 1;
                        }
                    }
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    string bufMsg;
                    if (errorCount == 0)
                    {
                        bufMsg = "Export completed." + "    ";
                        System.Windows.Forms.MessageBox.Show(bufMsg, "Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        bufMsg = "Error." + "    ";
                        System.Windows.Forms.MessageBox.Show(bufMsg, "Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }

                }
                saveFileDialog1.Dispose();

            }
            formDlgSelectEntry1.Dispose();

        }

    }

    private void menuFileExit_Click(System.Object sender, System.EventArgs e)
    {
        this.Close();
    }

    private void menuHelpReadme_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\Readme_En.txt");
        }
        catch (System.Exception)
        {
            string bufMsg;
            bufMsg = "Readme file is not found." + "    ";
            System.Windows.Forms.MessageBox.Show(bufMsg, "Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
    }

    private void menuHelpWebsite_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start("http://www.telsano.com/en/");
        }
        catch (System.Exception)
        {
        }
    }

    private void menuHelpAbout_Click(System.Object sender, System.EventArgs e)
    {
        FormDlgAbout formDlgAbout = new FormDlgAbout();
        formDlgAbout.ShowDialog(this);
        formDlgAbout.Dispose();
    }

    private void buttonAdd_Click(System.Object sender, System.EventArgs e)
    {
        _dialup.ShowAddEntryDialog(this.Handle);
        setupEntry(_selectedEntryIndex);
    }

    private void buttonDelete_Click(System.Object sender, System.EventArgs e)
    {

        if (_selectedEntryName.CompareTo("") == 0)
        {
            return;
        }

        string bufMsg;
        System.Windows.Forms.DialogResult bufDg;
        bufMsg = "Do you permit delete?" + "    ";
        bufDg = System.Windows.Forms.MessageBox.Show(bufMsg, _selectedEntryName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);
        this.Update();

        if (bufDg == System.Windows.Forms.DialogResult.Yes)
        {

            int bufIndex = 0;
            if (_selectedEntryIndex < (this.listEntry.Items.Count - 1))
            {
                bufIndex = _selectedEntryIndex;
            }
            else if (0 < _selectedEntryIndex)
            {
                bufIndex = _selectedEntryIndex - 1;
            }
            _dialup.DeleteEntry(_selectedEntryName);
            setupEntry(bufIndex);

        }

    }

    private void buttonProperty_Click(System.Object sender, System.EventArgs e)
    {
        if (_selectedEntryName.CompareTo("") == 0)
        {
            return;
        }
        _dialup.ShowEntryDialog(this.Handle, _selectedEntryName);
        setupEntry(_selectedEntryIndex);
    }

    private void buttonAuth_Click(System.Object sender, System.EventArgs e)
    {

        if (_selectedEntryName.CompareTo("") == 0)
        {
            return;
        }

        string bufUserName = _dialup.GetEntryUserName(_selectedEntryName);
        string bufPassword;
        bufPassword = _dialup.GetEntryPassword(_selectedEntryName);

        FormDlgEditAuth formDlgEditAuth1;
        formDlgEditAuth1 = new FormDlgEditAuth(bufUserName, bufPassword);
        formDlgEditAuth1.Text = _selectedEntryName;
        System.Windows.Forms.DialogResult bufDg;
        bufDg = formDlgEditAuth1.ShowDialog();
        this.Update();

        if (bufDg == System.Windows.Forms.DialogResult.OK)
        {

            _dialup.SetEntryUserName(_selectedEntryName, formDlgEditAuth1.UserName);
            if (formDlgEditAuth1.EditPassword == true)
            {
                _dialup.SetEntryPassword(_selectedEntryName, formDlgEditAuth1.Password);
            }

        }
        formDlgEditAuth1.Dispose();

        setupEntry(_selectedEntryIndex);

    }

    private void buttonDial_Click(System.Object sender, System.EventArgs e)
    {

        if (_selectedEntryName.CompareTo("") == 0)
        {
            return;
        }
        _dialup.UpdateConnectData();

        if (_dialup.Connected == true)
        {
            //Connect already
            return;
        }

        bool bufb = false;
        if (this.radioDialWininet.Checked == true)
        {
            bufb = _dialup.ShowInternetDialDialog(this.Handle, _selectedEntryName);
        }
        else
        {
            bufb = _dialup.ShowRasDialDialog(this.Handle, _selectedEntryName);
        }
        if (bufb == true)
        {
            startMonitor();
        }

    }

    private void buttonUpdate_Click(System.Object sender, System.EventArgs e)
    {
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        _dialup.UpdateConnectData();
        setupEntry(_selectedEntryIndex);
        if (_dialup.Connected == true)
        {
            startMonitor();
        }
        else
        {
            initializeMonitor();
        }
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }

    private void buttonHangup_Click(System.Object sender, System.EventArgs e)
    {
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        _dialup.HangUp();
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }

    private void listEntry_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
        if (0 < this.listEntry.SelectedItems.Count)
        {
            _selectedEntryIndex = this.listEntry.SelectedItems[0].Index;
            _selectedEntryName = this.listEntry.SelectedItems[0].Text;
        }
    }

    private void listEntry_AfterLabelEdit(System.Object sender, System.Windows.Forms.LabelEditEventArgs e)
    {
        string bufStr = e.Label;
        e.CancelEdit = true;
        _dialup.RenameEntry(_selectedEntryName, bufStr);
        setupEntry(_selectedEntryIndex);
    }

    private void listEntry_DoubleClick(System.Object sender, System.EventArgs e)
    {
        buttonProperty_Click(null, null);
    }

    private void setupEntry(int selectIndex)
    {

        this.listEntry.BeginUpdate();
        this.listEntry.Items.Clear();

        string[] bufArrEntryName = _dialup.GetEntryNames();
        if (bufArrEntryName != null && bufArrEntryName.Length != 0)
        {

            for (int i = 0; i <= bufArrEntryName.Length - 1; i++)
            {

                string bufEntryName = bufArrEntryName[i];
                string bufModemName = _dialup.GetEntryModemName(bufEntryName);
                string bufPhoneNum = _dialup.GetEntryPhoneNumber(bufEntryName);
                string[] bufArrStr = { bufEntryName, bufModemName, bufPhoneNum };
                System.Windows.Forms.ListViewItem bufLvi = new System.Windows.Forms.ListViewItem(bufArrStr);
                this.listEntry.Items.Add(bufLvi);

            }

            this.listEntry.Items[selectIndex].Selected = true;

        }
        else
        {

            _selectedEntryIndex = 0;
            _selectedEntryName = "";

        }

        this.listEntry.EndUpdate();

    }

    private void initializeMonitor()
    {

        this.labelEntryName.Text = "";
        this.labelConnectDuration.Text = "00:00:00";
        this.labelConnectSpeed.Text = "0";
        this.labelSentBytes.Text = "0";
        this.labelReceivedBytes.Text = "0";

    }

    private void setupMonitor()
    {

        this.labelEntryName.Text = _dialup.ConnectEntryName;

        int bufDur = _dialup.ConnectDuration / 1000;
        int bufHour = bufDur / 3600;
        int bufMin = (bufDur / 60) - (bufHour * 60);
        int bufSec = (bufDur - ((bufHour * 3600) + (bufMin * 60)));
        this.labelConnectDuration.Text = bufHour.ToString("00") + ":" + bufMin.ToString("00") + ":" + bufSec.ToString("00");
        this.labelConnectSpeed.Text = _dialup.ConnectSpeed.ToString("#,##0");
        this.labelSentBytes.Text = _dialup.SentBytes.ToString("#,##0");
        this.labelReceivedBytes.Text = _dialup.ReceivedBytes.ToString("#,##0");

    }

    private void startMonitor()
    {

        if (_monitorRunning == true)
        {
            return;
        }
        _monitorRunning = true;
        setupMonitor();

        //==//
        //Loop until finishing connecting
        //==//
        long bufCurrentTicks = DateTime.Now.Ticks;
        while (_dialup.Connected == true && !this.IsDisposed)
        {
            System.Windows.Forms.Application.DoEvents();
            System.Threading.Thread.Sleep(100);
            if (TimeSpan.TicksPerSecond < (DateTime.Now.Ticks - bufCurrentTicks))
            {
                if (_dialup.Connected == true && !this.IsDisposed)
                {
                    setupMonitor();
                }
                bufCurrentTicks = DateTime.Now.Ticks;
            }
        }

        //==//
        //Connection is finished
        //==//
        _monitorRunning = false;

    }

    [STAThread()]
    public static void Main()
    {
        System.Windows.Forms.Application.Run(new FormMain());
    }
}
