using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Telsano.Setting;
using Telsano.Dialup;

namespace jp.co.telsano.Dialup
{
    public partial class FormMain:System.Windows.Forms.Form
    {

        private AwIni _ini;
        private IxviTec _dialup;
        private int _selectedEntryIndex;
        private string _selectedEntryName;
        private bool _monitorRunning;

        public FormMain()
        {
            this.Load += new System.EventHandler( FormMain_Load );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( FormMain_FormClosing );
            this._ini = new AwIni();
            this._dialup = new IxviTec();
            this._selectedEntryIndex = 0;
            this._selectedEntryName = "";
            this._monitorRunning = false;

            //This call is necessary for the Windows Form Designer.
            InitializeComponent();
        }

        //[en]For the state at the time when the screen is displayed, the setup is performed.
        private void FormMain_Load(object sender, System.EventArgs e )
        {
            // Screen state restore
            int width_0 = int.Parse( this._ini.GetValue( this.Name, "ColWidth_0", "150" ) );
            int width_1 = int.Parse( this._ini.GetValue( this.Name, "ColWidth_1", "250" ) );
            int width_2 = int.Parse( this._ini.GetValue( this.Name, "ColWidth_2", "110" ) );
            listEntry.Columns.Add( "Name", width_0 );
            listEntry.Columns.Add( "Modem", width_1 );
            listEntry.Columns.Add( "Phone Number", width_2 );

            // Settings
            try
            {
                bool wininet = bool.Parse( this._ini.GetValue( this.Name, "Wininet", "True" ) );
                this.radioDialWininet.Checked = wininet;
                this.radioDialRasdlg.Checked = !wininet;
            }
            catch ( Exception )
            {
            }

            // Windows98/Me
            if ( Environment.OSVersion.Platform != PlatformID.Win32NT )
            {
                this.menuFileImport.Enabled = false;
                this.menuFileExport.Enabled = false;
                this.radioDialRasdlg.Enabled = false;
                if ( this.radioDialRasdlg.Checked )
                {
                    this.radioDialWininet.Checked = true;
                }
            }

            //en[Dialup Manager Light Edition settings]
            if ( AppValue.EditionName == "Light Edition" )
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

            // Information Start
            this._dialup.UpdateConnectData();
            this.setupEntry( this._selectedEntryIndex );
            this.initializeMonitor();
            try
            {
                int index = int.Parse( this._ini.GetValue( this.Name, "SelectedIndex", "0" ) );
                if ( index < this.listEntry.Items.Count )
                {
                    this.listEntry.Items[index].Selected = true;
                }
            }
            catch ( Exception )
            {
            }
        }

        //[en]State storage at the time of the screen end
        private void FormMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e )
        {
            this._ini.WriteValue( this.Name, "ColWidth_0", listEntry.Columns[0].Width.ToString() );
            this._ini.WriteValue( this.Name, "ColWidth_1", listEntry.Columns[1].Width.ToString() );
            this._ini.WriteValue( this.Name, "ColWidth_2", listEntry.Columns[2].Width.ToString() );

            this._ini.WriteValue( this.Name, "Wininet", this.radioDialWininet.Checked.ToString() );

            if ( 0 < listEntry.SelectedItems.Count )
            {
                int index = listEntry.SelectedIndices[ 0 ];
                this._ini.WriteValue( this.Name, "SelectedIndex", index.ToString() );
            }
        }

        // Import
        private void menuFileImport_Click(object sender, System.EventArgs e )
        {
        }

        // Export
        private void menuFileExport_Click(object sender, System.EventArgs e )
        {
        }

        // Exit
        private void menuFileExit_Click(object sender, System.EventArgs e )
        {
            this.Close();
        }

        // Readme
        private void menuHelpReadme_Click(object sender, System.EventArgs e )
        {
            try
            {
                System.Diagnostics.Process.Start( Application.StartupPath + "\\Readme_En.txt" );
            }
            catch ( Exception )
            {
                string msg = "Readme file is not found.    ";
                MessageBox.Show( msg , "Confirmation",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Information );
            }
        }

        // Telsano
        private void menuHelpWebsite_Click(object sender, System.EventArgs e )
        {
                try
                {
                    System.Diagnostics.Process.Start( "http://www.telsano.example/en/" );
                }
                catch ( Exception )
                {
                }
        }

        // About
        private void menuHelpAbout_Click(object sender, System.EventArgs e )
        {
            FormDlgAbout form = new FormDlgAbout();
            form.ShowDialog( this );
            form.Dispose();
        }

        // Add
        private void buttonAdd_Click(object sender, System.EventArgs e )
        {
        }

        // Delete
        private void buttonDelete_Click(object sender, System.EventArgs e )
        {
        }

        // Properties
        private void buttonProperty_Click(object sender, System.EventArgs e )
        {
        }

        // Authentication data
        private void buttonAuth_Click(object sender, System.EventArgs e )
        {
        }

        // Dial
        private void buttonDial_Click(object sender, System.EventArgs e )
        {
            if ( this._selectedEntryName == "" )
            {
                return;
            }

            // Dialing
            this._dialup.UpdateConnectData();
            if ( this._dialup.Connected )
            {
                return;
            }

            bool ret = false;
            // Wininet
            if ( this.radioDialWininet.Checked )
            {
                ret = this._dialup.ShowInternetDialDialog( this.Handle, this._selectedEntryName );
            }
            // rasdlg
            else
            {
                //en[not support with Light Edition]
            }

            // Information Start
            if ( ret )
            {
                this.startMonitor();
            }
        }

        // Update
        private void buttonUpdate_Click(object sender, System.EventArgs e )
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // Information Restart
            this._dialup.UpdateConnectData();
            this.setupEntry( this._selectedEntryIndex );
            if ( this._dialup.Connected )
            {
                this.startMonitor();
            }
            else
            {
                this.initializeMonitor();
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        // Hangup
        private void buttonHangup_Click(object sender, System.EventArgs e )
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            this._dialup.HangUp();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        // Saving of the specification entry
        private void listEntry_SelectedIndexChanged(object sender, System.EventArgs e )
        {
            if ( 0 < listEntry.SelectedItems.Count )
            {
                this._selectedEntryIndex = listEntry.SelectedItems[0].Index;
                this._selectedEntryName = listEntry.SelectedItems[0].Text;
            }
        }

        // Entry item name do not change
        private void listEntry_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e )
        {
            e.CancelEdit = true;
        }

        // Double click of the entry list
        private void listEntry_DoubleClick(object sender, System.EventArgs e )
        {
            this.buttonProperty_Click( null, null );
        }

        // Setting up of an entry
        private void setupEntry(int selectIndex)
        {
            listEntry.BeginUpdate();

            listEntry.Items.Clear();
            string[] names = this._dialup.GetEntryNames();

            // Entry setting
            if ( names != null )
            {
                foreach ( string name in names )
                {
                    string modem = "";
                    string phone = "";
                    string[] item = { name, modem, phone };
                    ListViewItem addItem = new ListViewItem( item );
                    listEntry.Items.Add( addItem );
                }
                if ( 0 <= selectIndex && selectIndex < listEntry.Items.Count )
                {
                    listEntry.Items[selectIndex].Selected = true;
                }
            }
            else
            {
                this._selectedEntryIndex = 0;
                this._selectedEntryName = "";
            }

            listEntry.EndUpdate();
        }

        // Setting up of the monitoring 
        private void initializeMonitor()
        {
            labelEntryName.Text = "";
            labelConnectDuration.Text = "00:00:00";
            labelConnectSpeed.Text = "0";
            labelSentBytes.Text = "0";
            labelReceivedBytes.Text = "0";
        }

        // Monitoring updating
        private void setupMonitor()
        {
            labelEntryName.Text = this._dialup.ConnectEntryName;
            int hour, min, sec;
            int spsec = System.Convert.ToInt32( System.Math.Floor( System.Convert.ToDecimal( this._dialup.ConnectDuration ) / 1000 ) );
            hour = spsec / 3600;
            min = spsec / 60 - hour * 60;
            sec = spsec - ( hour * 3600 + min * 60 );
            labelConnectDuration.Text = hour.ToString( "00" ) + ":" + min.ToString( "00" ) + ":" + sec.ToString( "00" );
            labelConnectSpeed.Text = this._dialup.ConnectSpeed.ToString( "#,##0" );
            labelSentBytes.Text = this._dialup.SentBytes.ToString( "#,##0" );
            labelReceivedBytes.Text = this._dialup.ReceivedBytes.ToString( "#,##0" );
        }

        // Start monitor
        private void startMonitor()
        {
            if ( this._monitorRunning )
            {
                return;
            }

            this._monitorRunning = true;
            this.setupMonitor();
            long tickStartTime = DateTime.Now.Ticks;
            while ( this._dialup.Connected && !this.IsDisposed )
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep( 100 );

                if ( TimeSpan.TicksPerSecond < DateTime.Now.Ticks - tickStartTime )
                {
                    if ( this._dialup.Connected && !this.IsDisposed )
                    {
                        setupMonitor();
                    }
                    tickStartTime = DateTime.Now.Ticks;
                }
            }
            this._monitorRunning = false;
        }
    }
}
