using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telsano.Setting;
using Telsano.Dialup;

namespace jp.co.telsano.Dialup
{
    [DesignerGenerated()]
    public partial class FormMain : System.Windows.Forms.Form
    {

        //Form ini[en] Set up the overriding form.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //NOTE:[en] Next procedure required with Windows Form Designer
        //It can be changed using Windows Form Designer.
        //Do not change it using the Code Editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpReadme = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpWebsite = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.groupMonitor = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelEntryName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelConnectDuration = new System.Windows.Forms.Label();
            this.labelConnectSpeed = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelSentBytes = new System.Windows.Forms.Label();
            this.labelReceivedBytes = new System.Windows.Forms.Label();
            this.listEntry = new System.Windows.Forms.ListView();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.groupDialType = new System.Windows.Forms.GroupBox();
            this.radioDialRasdlg = new System.Windows.Forms.RadioButton();
            this.radioDialWininet = new System.Windows.Forms.RadioButton();
            this.buttonAuth = new System.Windows.Forms.Button();
            this.buttonProperty = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonDial = new System.Windows.Forms.Button();
            this.buttonHangup = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.groupMonitor.SuspendLayout();
            this.groupDialType.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(544, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileImport,
            this.menuFileExport,
            this.toolStripMenuItem1,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(211, 20);
            this.menuFile.Text = "&File";
            // 
            // menuFileImport
            // 
            this.menuFileImport.Name = "menuFileImport";
            this.menuFileImport.Size = new System.Drawing.Size(381, 22);
            this.menuFileImport.Text = "&Import Entry";
            // 
            // menuFileExport
            // 
            this.menuFileExport.Name = "menuFileExport";
            this.menuFileExport.Size = new System.Drawing.Size(381, 22);
            this.menuFileExport.Text = "&Export Entry";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(378, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new System.Drawing.Size(381, 22);
            this.menuFileExit.Text = "E&xit";
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpReadme,
            this.menuHelpWebsite,
            this.menuHelpAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(211, 20);
            this.menuHelp.Text = "&Help";
            // 
            // menuHelpReadme
            // 
            this.menuHelpReadme.Name = "menuHelpReadme";
            this.menuHelpReadme.Size = new System.Drawing.Size(321, 22);
            this.menuHelpReadme.Text = "&Readme";
            // 
            // menuHelpWebsite
            // 
            this.menuHelpWebsite.Name = "menuHelpWebsite";
            this.menuHelpWebsite.Size = new System.Drawing.Size(321, 22);
            this.menuHelpWebsite.Text = "A&sterworld";
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new System.Drawing.Size(321, 22);
            this.menuHelpAbout.Text = "&About";
            // 
            // groupMonitor
            // 
            this.groupMonitor.Controls.Add(this.label1);
            this.groupMonitor.Controls.Add(this.labelEntryName);
            this.groupMonitor.Controls.Add(this.label2);
            this.groupMonitor.Controls.Add(this.label8);
            this.groupMonitor.Controls.Add(this.label7);
            this.groupMonitor.Controls.Add(this.label6);
            this.groupMonitor.Controls.Add(this.label3);
            this.groupMonitor.Controls.Add(this.labelConnectDuration);
            this.groupMonitor.Controls.Add(this.labelConnectSpeed);
            this.groupMonitor.Controls.Add(this.label4);
            this.groupMonitor.Controls.Add(this.label5);
            this.groupMonitor.Controls.Add(this.labelSentBytes);
            this.groupMonitor.Controls.Add(this.labelReceivedBytes);
            this.groupMonitor.Location = new System.Drawing.Point(60, 325);
            this.groupMonitor.Name = "groupMonitor";
            this.groupMonitor.Size = new System.Drawing.Size(424, 155);
            this.groupMonitor.TabIndex = 10;
            this.groupMonitor.TabStop = false;
            this.groupMonitor.Text = "Monitor";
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
            // labelEntryName
            // 
            this.labelEntryName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelEntryName.Location = new System.Drawing.Point(110, 20);
            this.labelEntryName.Name = "labelEntryName";
            this.labelEntryName.Size = new System.Drawing.Size(285, 20);
            this.labelEntryName.TabIndex = 1;
            this.labelEntryName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(215, 120);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 20);
            this.label8.TabIndex = 12;
            this.label8.Text = "bytes";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(215, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 20);
            this.label7.TabIndex = 9;
            this.label7.Text = "bytes";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(215, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 20);
            this.label6.TabIndex = 6;
            this.label6.Text = "bps";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // labelConnectDuration
            // 
            this.labelConnectDuration.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelConnectDuration.Location = new System.Drawing.Point(110, 45);
            this.labelConnectDuration.Name = "labelConnectDuration";
            this.labelConnectDuration.Size = new System.Drawing.Size(100, 20);
            this.labelConnectDuration.TabIndex = 3;
            this.labelConnectDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // listEntry
            // 
            this.listEntry.FullRowSelect = true;
            this.listEntry.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listEntry.HideSelection = false;
            this.listEntry.LabelEdit = true;
            this.listEntry.Location = new System.Drawing.Point(15, 40);
            this.listEntry.MultiSelect = false;
            this.listEntry.Name = "listEntry";
            this.listEntry.Size = new System.Drawing.Size(515, 140);
            this.listEntry.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listEntry.TabIndex = 1;
            this.listEntry.UseCompatibleStateImageBehavior = false;
            this.listEntry.View = System.Windows.Forms.View.Details;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(168, 192);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(100, 24);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(60, 192);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(100, 24);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            // 
            // groupDialType
            // 
            this.groupDialType.Controls.Add(this.radioDialRasdlg);
            this.groupDialType.Controls.Add(this.radioDialWininet);
            this.groupDialType.Location = new System.Drawing.Point(177, 227);
            this.groupDialType.Name = "groupDialType";
            this.groupDialType.Size = new System.Drawing.Size(190, 50);
            this.groupDialType.TabIndex = 6;
            this.groupDialType.TabStop = false;
            this.groupDialType.Text = "Dial Type";
            // 
            // radioDialRasdlg
            // 
            this.radioDialRasdlg.Location = new System.Drawing.Point(112, 19);
            this.radioDialRasdlg.Name = "radioDialRasdlg";
            this.radioDialRasdlg.Size = new System.Drawing.Size(60, 20);
            this.radioDialRasdlg.TabIndex = 1;
            this.radioDialRasdlg.Text = "rasdlg";
            this.radioDialRasdlg.UseVisualStyleBackColor = true;
            // 
            // radioDialWininet
            // 
            this.radioDialWininet.Checked = true;
            this.radioDialWininet.Location = new System.Drawing.Point(30, 19);
            this.radioDialWininet.Name = "radioDialWininet";
            this.radioDialWininet.Size = new System.Drawing.Size(60, 20);
            this.radioDialWininet.TabIndex = 0;
            this.radioDialWininet.TabStop = true;
            this.radioDialWininet.Text = "wininet";
            this.radioDialWininet.UseVisualStyleBackColor = true;
            // 
            // buttonAuth
            // 
            this.buttonAuth.Location = new System.Drawing.Point(384, 192);
            this.buttonAuth.Name = "buttonAuth";
            this.buttonAuth.Size = new System.Drawing.Size(100, 24);
            this.buttonAuth.TabIndex = 5;
            this.buttonAuth.Text = "Auth Data";
            this.buttonAuth.UseVisualStyleBackColor = true;
            // 
            // buttonProperty
            // 
            this.buttonProperty.Location = new System.Drawing.Point(276, 192);
            this.buttonProperty.Name = "buttonProperty";
            this.buttonProperty.Size = new System.Drawing.Size(100, 24);
            this.buttonProperty.TabIndex = 4;
            this.buttonProperty.Text = "Property";
            this.buttonProperty.UseVisualStyleBackColor = true;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonUpdate.Location = new System.Drawing.Point(223, 292);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(100, 24);
            this.buttonUpdate.TabIndex = 8;
            this.buttonUpdate.Text = "Update";
            // 
            // buttonDial
            // 
            this.buttonDial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonDial.Location = new System.Drawing.Point(60, 292);
            this.buttonDial.Name = "buttonDial";
            this.buttonDial.Size = new System.Drawing.Size(155, 24);
            this.buttonDial.TabIndex = 7;
            this.buttonDial.Text = "Dial";
            // 
            // buttonHangup
            // 
            this.buttonHangup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonHangup.Location = new System.Drawing.Point(329, 292);
            this.buttonHangup.Name = "buttonHangup";
            this.buttonHangup.Size = new System.Drawing.Size(155, 24);
            this.buttonHangup.TabIndex = 9;
            this.buttonHangup.Text = "Hangup";
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(544, 498);
            this.Controls.Add(this.groupMonitor);
            this.Controls.Add(this.listEntry);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.groupDialType);
            this.Controls.Add(this.buttonAuth);
            this.Controls.Add(this.buttonProperty);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonDial);
            this.Controls.Add(this.buttonHangup);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Telsano Dialup Manager";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupMonitor.ResumeLayout(false);
            this.groupDialType.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.MenuStrip _menuStrip1;

        private System.Windows.Forms.MenuStrip menuStrip1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _menuStrip1; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _menuStrip1 = value; }
        }
        private System.Windows.Forms.ToolStripMenuItem _menuFile;

        private System.Windows.Forms.ToolStripMenuItem menuFile
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _menuFile; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _menuFile = value; }
        }
        private System.Windows.Forms.ToolStripMenuItem _menuFileImport;

        private System.Windows.Forms.ToolStripMenuItem menuFileImport
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _menuFileImport; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_menuFileImport != null)
                {
                    _menuFileImport.Click -= menuFileImport_Click;
                }

                _menuFileImport = value;
                if (_menuFileImport != null)
                {
                    _menuFileImport.Click += menuFileImport_Click;
                }
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _menuFileExport;

        private System.Windows.Forms.ToolStripMenuItem menuFileExport
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _menuFileExport; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_menuFileExport != null)
                {
                    _menuFileExport.Click -= menuFileExport_Click;
                }

                _menuFileExport = value;
                if (_menuFileExport != null)
                {
                    _menuFileExport.Click += menuFileExport_Click;
                }
            }
        }
        private System.Windows.Forms.ToolStripSeparator _toolStripMenuItem1;

        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _toolStripMenuItem1; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _toolStripMenuItem1 = value; }
        }
        private System.Windows.Forms.ToolStripMenuItem _menuFileExit;

        private System.Windows.Forms.ToolStripMenuItem menuFileExit
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _menuFileExit; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_menuFileExit != null)
                {
                    _menuFileExit.Click -= menuFileExit_Click;
                }

                _menuFileExit = value;
                if (_menuFileExit != null)
                {
                    _menuFileExit.Click += menuFileExit_Click;
                }
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _menuHelp;

        private System.Windows.Forms.ToolStripMenuItem menuHelp
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _menuHelp; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _menuHelp = value; }
        }
        private System.Windows.Forms.ToolStripMenuItem _menuHelpReadme;

        private System.Windows.Forms.ToolStripMenuItem menuHelpReadme
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _menuHelpReadme; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_menuHelpReadme != null)
                {
                    _menuHelpReadme.Click -= menuHelpReadme_Click;
                }

                _menuHelpReadme = value;
                if (_menuHelpReadme != null)
                {
                    _menuHelpReadme.Click += menuHelpReadme_Click;
                }
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _menuHelpWebsite;

        private System.Windows.Forms.ToolStripMenuItem menuHelpWebsite
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _menuHelpWebsite; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_menuHelpWebsite != null)
                {
                    _menuHelpWebsite.Click -= menuHelpWebsite_Click;
                }

                _menuHelpWebsite = value;
                if (_menuHelpWebsite != null)
                {
                    _menuHelpWebsite.Click += menuHelpWebsite_Click;
                }
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _menuHelpAbout;

        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _menuHelpAbout; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_menuHelpAbout != null)
                {
                    _menuHelpAbout.Click -= menuHelpAbout_Click;
                }

                _menuHelpAbout = value;
                if (_menuHelpAbout != null)
                {
                    _menuHelpAbout.Click += menuHelpAbout_Click;
                }
            }
        }
        private System.Windows.Forms.GroupBox _groupMonitor;

        private System.Windows.Forms.GroupBox groupMonitor
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _groupMonitor; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _groupMonitor = value; }
        }
        private System.Windows.Forms.Label _label1;

        private System.Windows.Forms.Label label1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _label1; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _label1 = value; }
        }
        private System.Windows.Forms.Label _labelEntryName;

        private System.Windows.Forms.Label labelEntryName
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _labelEntryName; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _labelEntryName = value; }
        }
        private System.Windows.Forms.Label _label2;

        private System.Windows.Forms.Label label2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _label2; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _label2 = value; }
        }
        private System.Windows.Forms.Label _label8;

        private System.Windows.Forms.Label label8
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _label8; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _label8 = value; }
        }
        private System.Windows.Forms.Label _label7;

        private System.Windows.Forms.Label label7
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _label7; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _label7 = value; }
        }
        private System.Windows.Forms.Label _label6;

        private System.Windows.Forms.Label label6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _label6; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _label6 = value; }
        }
        private System.Windows.Forms.Label _label3;

        private System.Windows.Forms.Label label3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _label3; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _label3 = value; }
        }
        private System.Windows.Forms.Label _labelConnectDuration;

        private System.Windows.Forms.Label labelConnectDuration
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _labelConnectDuration; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _labelConnectDuration = value; }
        }
        private System.Windows.Forms.Label _labelConnectSpeed;

        private System.Windows.Forms.Label labelConnectSpeed
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _labelConnectSpeed; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _labelConnectSpeed = value; }
        }
        private System.Windows.Forms.Label _label4;

        private System.Windows.Forms.Label label4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _label4; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _label4 = value; }
        }
        private System.Windows.Forms.Label _label5;

        private System.Windows.Forms.Label label5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _label5; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _label5 = value; }
        }
        private System.Windows.Forms.Label _labelSentBytes;

        private System.Windows.Forms.Label labelSentBytes
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _labelSentBytes; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _labelSentBytes = value; }
        }
        private System.Windows.Forms.Label _labelReceivedBytes;

        private System.Windows.Forms.Label labelReceivedBytes
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _labelReceivedBytes; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _labelReceivedBytes = value; }
        }
        private System.Windows.Forms.ListView _listEntry;

        private System.Windows.Forms.ListView listEntry
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _listEntry; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_listEntry != null)
                {
                    _listEntry.DoubleClick -= listEntry_DoubleClick;
                    _listEntry.AfterLabelEdit -= listEntry_AfterLabelEdit;
                    _listEntry.SelectedIndexChanged -= listEntry_SelectedIndexChanged;
                }

                _listEntry = value;
                if (_listEntry != null)
                {
                    _listEntry.DoubleClick += listEntry_DoubleClick;
                    _listEntry.AfterLabelEdit += listEntry_AfterLabelEdit;
                    _listEntry.SelectedIndexChanged += listEntry_SelectedIndexChanged;
                }
            }
        }
        private System.Windows.Forms.Button _buttonDelete;

        private System.Windows.Forms.Button buttonDelete
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _buttonDelete; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_buttonDelete != null)
                {
                    _buttonDelete.Click -= buttonDelete_Click;
                }

                _buttonDelete = value;
                if (_buttonDelete != null)
                {
                    _buttonDelete.Click += buttonDelete_Click;
                }
            }
        }
        private System.Windows.Forms.Button _buttonAdd;

        private System.Windows.Forms.Button buttonAdd
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _buttonAdd; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_buttonAdd != null)
                {
                    _buttonAdd.Click -= buttonAdd_Click;
                }

                _buttonAdd = value;
                if (_buttonAdd != null)
                {
                    _buttonAdd.Click += buttonAdd_Click;
                }
            }
        }
        private System.Windows.Forms.GroupBox _groupDialType;

        private System.Windows.Forms.GroupBox groupDialType
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _groupDialType; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _groupDialType = value; }
        }
        private System.Windows.Forms.RadioButton _radioDialRasdlg;

        private System.Windows.Forms.RadioButton radioDialRasdlg
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _radioDialRasdlg; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _radioDialRasdlg = value; }
        }
        private System.Windows.Forms.RadioButton _radioDialWininet;

        private System.Windows.Forms.RadioButton radioDialWininet
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _radioDialWininet; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set { _radioDialWininet = value; }
        }
        private System.Windows.Forms.Button _buttonAuth;

        private System.Windows.Forms.Button buttonAuth
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _buttonAuth; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_buttonAuth != null)
                {
                    _buttonAuth.Click -= buttonAuth_Click;
                }

                _buttonAuth = value;
                if (_buttonAuth != null)
                {
                    _buttonAuth.Click += buttonAuth_Click;
                }
            }
        }
        private System.Windows.Forms.Button _buttonProperty;

        private System.Windows.Forms.Button buttonProperty
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _buttonProperty; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_buttonProperty != null)
                {
                    _buttonProperty.Click -= buttonProperty_Click;
                }

                _buttonProperty = value;
                if (_buttonProperty != null)
                {
                    _buttonProperty.Click += buttonProperty_Click;
                }
            }
        }
        private System.Windows.Forms.Button _buttonUpdate;

        private System.Windows.Forms.Button buttonUpdate
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _buttonUpdate; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_buttonUpdate != null)
                {
                    _buttonUpdate.Click -= buttonUpdate_Click;
                }

                _buttonUpdate = value;
                if (_buttonUpdate != null)
                {
                    _buttonUpdate.Click += buttonUpdate_Click;
                }
            }
        }
        private System.Windows.Forms.Button _buttonDial;

        private System.Windows.Forms.Button buttonDial
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _buttonDial; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_buttonDial != null)
                {
                    _buttonDial.Click -= buttonDial_Click;
                }

                _buttonDial = value;
                if (_buttonDial != null)
                {
                    _buttonDial.Click += buttonDial_Click;
                }
            }
        }
        private System.Windows.Forms.Button _buttonHangup;

        private System.Windows.Forms.Button buttonHangup
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _buttonHangup; }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_buttonHangup != null)
                {
                    _buttonHangup.Click -= buttonHangup_Click;
                }

                _buttonHangup = value;
                if (_buttonHangup != null)
                {
                    _buttonHangup.Click += buttonHangup_Click;
                }
            }
        }
        private System.ComponentModel.IContainer components;
    }
}
