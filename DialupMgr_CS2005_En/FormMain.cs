/*
 * Runs the main window of a dial-up entry manager. It lists phone-book entries with their modem
 * and phone number, and edits, renames, imports, exports and deletes them through AwDialup. It
 * dials the selected entry and shows live connection figures. Column widths, the dial method and
 * the selected row are read from AwIni on load and written back on closing, keyed by the form's
 * Name. Handlers that change entries end by calling setupEntry, which rebuilds the list and
 * reselects by position. Dial and Update enter startMonitor, a message-pumping loop that refreshes
 * the monitor labels until the connection drops or the form is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Telsano.Setting;
using Telsano.Dialup;

namespace DialupMgr
{
    public class FormMain : Form
    {
        /// <summary>
        /// Settings store read in FormMain_Load and written in FormMain_FormClosing, always under
        /// the section named by this.Name.
        /// </summary>
        private AwIni _ini = new AwIni();
        /// <summary>
        /// Single AwDialup instance used by every handler; Connected and the monitor values are
        /// read from it after UpdateConnectData is called.
        /// </summary>
        private AwDialup _dialup = new AwDialup();
        /// <summary>
        /// Position of the selected row in the sorted list, mirrored from listEntry by
        /// listEntry_SelectedIndexChanged and reset to 0 by setupEntry when nothing can be
        /// selected.
        /// </summary>
        private int _selectedEntryIndex = 0;
        /// <summary>
        /// Name of the selected entry; the empty string means no selection, and the Delete,
        /// Property, Auth and Dial handlers return early on it.
        /// </summary>
        private string _selectedEntryName = "";
        /// <summary>
        /// Re-entrancy guard for startMonitor, since Application.DoEvents inside its loop can run
        /// another Dial or Update click that calls startMonitor again.
        /// </summary>
        private bool _monitorRunning = false;

        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Widths default to 150, 250 and 110 pixels and must stay in the same column order
            // that FormMain_FormClosing writes back by index 0 to 2.
            int width0 = int.Parse(_ini.GetValue(this.Name, "ColWidth_0", "150"));
            int width1 = int.Parse(_ini.GetValue(this.Name, "ColWidth_1", "250"));
            int width2 = int.Parse(_ini.GetValue(this.Name, "ColWidth_2", "110"));
            listEntry.Columns.Add("Name", width0);
            listEntry.Columns.Add("Modem", width1);
            listEntry.Columns.Add("Phone Number", width2);

            try
            {
                // The stored value is the bool.ToString output written on closing ("True" or
                // "False"); if it is unreadable, the exception is swallowed and the designer
                // default (wininet checked) stays.
                bool wininet = bool.Parse(_ini.GetValue(this.Name, "Wininet", "True"));
                radioDialWininet.Checked = wininet;
                radioDialRasdlg.Checked = !wininet;
            }
            catch
            {
            }

            // Outside the NT platform family, import, export and the rasdlg dial method are
            // switched off, and a saved rasdlg choice falls back to wininet.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                menuFileImport.Enabled = false;
                menuFileExport.Enabled = false;
                radioDialRasdlg.Enabled = false;
                if (radioDialRasdlg.Checked)
                {
                    radioDialWininet.Checked = true;
                }
            }

            // When AppValue.EditionName equals this literal, every entry-editing control and
            // in-place renaming is disabled and dialling is forced to the wininet method.
            if (AppValue.EditionName == "Light Edition")
            {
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

            // Connection data is refreshed before the list is built, but the monitor labels are
            // only reset here; live monitoring starts later through Dial or Update.
            _dialup.UpdateConnectData();

            setupEntry(_selectedEntryIndex);
            initializeMonitor();

            try
            {
                int selectedIndex = int.Parse(_ini.GetValue(this.Name, "SelectedIndex", "0"));
                // An index past the end is ignored, and a negative stored value makes the indexer
                // throw into the empty catch, so the first row chosen by setupEntry stays
                // selected.
                if (selectedIndex < listEntry.Items.Count)
                {
                    listEntry.Items[selectedIndex].Selected = true;
                }
            }
            catch
            {
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            _ini.WriteValue(this.Name, "ColWidth_0", listEntry.Columns[0].Width.ToString());
            _ini.WriteValue(this.Name, "ColWidth_1", listEntry.Columns[1].Width.ToString());
            _ini.WriteValue(this.Name, "ColWidth_2", listEntry.Columns[2].Width.ToString());
            _ini.WriteValue(this.Name, "Wininet", radioDialWininet.Checked.ToString());
            // The selected index is saved only when a row is selected, so the previous saved value
            // survives otherwise.
            if (0 < listEntry.SelectedItems.Count)
            {
                _ini.WriteValue(this.Name, "SelectedIndex", listEntry.SelectedIndices[0].ToString());
            }
        }

        /// <summary>
        /// Lets the user pick a phone-book file, choose entries from it, and import each one. Any
        /// exception, including one from reading the file's entry names, ends in a single error
        /// message.
        /// </summary>
        private void menuFileImport_Click(object sender, EventArgs e)
        {
            DialogResult ret;

            int errorCount = 0;

            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            dlgOpenFile.Title = "Import Entry";
            dlgOpenFile.Filter = "Phone-book files (*.pbk)|*.pbk";
            dlgOpenFile.CheckFileExists = true;
            ret = dlgOpenFile.ShowDialog();
            this.Update();

            if (ret == DialogResult.OK)
            {
                string importByFilename = dlgOpenFile.FileName;

                try
                {
                    string[] entryNames = _dialup.GetEntryNames(importByFilename);
                    if (entryNames == null || entryNames.Length == 0)
                    {
                        string msgText = "Entry does not exist.    ";
                        MessageBox.Show(msgText, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Passes 0 as the second argument, where menuFileExport_Click passes the
                        // current selection index.
                        FormDlgSelectEntry dlgSelectEntry = new FormDlgSelectEntry(entryNames, 0);
                        ret = dlgSelectEntry.ShowDialog();
                        this.Update();

                        if (ret == DialogResult.OK)
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            // Every selected entry is attempted even after a failure; errorCount
                            // decides only which message appears. For example, 3 entries with 1
                            // failure still imports 2 and then shows "Error.".
                            for (int i = 0; i < dlgSelectEntry.SelectedEntryNames.Length; i++)
                            {
                                bool importRet = _dialup.ImportEntry(importByFilename, dlgSelectEntry.SelectedEntryNames[i]);
                                if (!importRet)
                                {
                                    errorCount++;
                                }
                            }

                            // The list is rebuilt so imported entries appear, keeping the current
                            // selection position.
                            setupEntry(_selectedEntryIndex);

                            Cursor.Current = Cursors.Default;

                            if (errorCount == 0)
                            {
                                string msgText = "Import completed.    ";
                                MessageBox.Show(msgText, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                string msgText = "Error.    ";
                                MessageBox.Show(msgText, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }

                        dlgSelectEntry.Dispose();
                    }
                }
                catch
                {
                    string msgText = "Error.    ";
                    MessageBox.Show(msgText, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            dlgOpenFile.Dispose();
        }

        /// <summary>
        /// Exports entries from the entry list that GetEntryNames returns with no file argument
        /// into one chosen .pbk file. It returns early with a message when that list is empty or
        /// null.
        /// </summary>
        private void menuFileExport_Click(object sender, EventArgs e)
        {
            DialogResult ret;

            int errorCount = 0;

            string[] entryNames = _dialup.GetEntryNames();
            if (entryNames == null || entryNames.Length == 0)
            {
                string msgText = "Entry does not exist.    ";
                MessageBox.Show(msgText, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormDlgSelectEntry dlgSelectEntry = new FormDlgSelectEntry(entryNames, _selectedEntryIndex);
            ret = dlgSelectEntry.ShowDialog();
            this.Update();

            if (ret == DialogResult.OK)
            {
                SaveFileDialog dlgSaveFile = new SaveFileDialog();
                dlgSaveFile.Title = "Export Entry";
                dlgSaveFile.Filter = "Phone-book files (*.pbk)|*.pbk";
                // No overwrite prompt is shown, so an existing file can be chosen as the target;
                // each selected entry is passed to ExportEntry with the same file name in turn.
                dlgSaveFile.OverwritePrompt = false;
                ret = dlgSaveFile.ShowDialog();
                this.Update();

                if (ret == DialogResult.OK)
                {
                    string exportByFilename = dlgSaveFile.FileName;

                    Cursor.Current = Cursors.WaitCursor;

                    // As in import, failures are counted rather than stopping the loop, and any
                    // failure turns the final message into "Error.".
                    for (int i = 0; i < dlgSelectEntry.SelectedEntryNames.Length; i++)
                    {
                        bool exportRet = _dialup.ExportEntry(exportByFilename, dlgSelectEntry.SelectedEntryNames[i]);
                        if (!exportRet)
                        {
                            errorCount++;
                        }
                    }

                    Cursor.Current = Cursors.Default;

                    if (errorCount == 0)
                    {
                        string msgText = "Export completed.    ";
                        MessageBox.Show(msgText, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        string msgText = "Error.    ";
                        MessageBox.Show(msgText, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                dlgSaveFile.Dispose();
            }

            dlgSelectEntry.Dispose();
        }

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuHelpReadme_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start opens the text file next to the executable with its associated
                // program; any failure is reported as a missing readme.
                System.Diagnostics.Process.Start(Application.StartupPath + "\\Readme_En.txt");
            }
            catch
            {
                string msgText = "Readme file is not found.    ";
                MessageBox.Show(msgText, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void menuHelpWebsite_Click(object sender, EventArgs e)
        {
            try
            {
                // Failures to launch the browser are ignored without a message.
                System.Diagnostics.Process.Start("http://www.telsano.example/en/");
            }
            catch
            {
            }
        }

        private void menuHelpAbout_Click(object sender, EventArgs e)
        {
            FormDlgAbout dlgAbout = new FormDlgAbout();
            dlgAbout.ShowDialog(this);
            dlgAbout.Dispose();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The window handle is passed as owner of the add-entry dialog, and the list is
            // rebuilt afterwards whatever the dialog's outcome.
            _dialup.ShowAddEntryDialog(this.Handle);
            setupEntry(_selectedEntryIndex);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (_selectedEntryName == "")
            {
                return;
            }

            string msgText = "Do you permit delete?    ";
            DialogResult ret = MessageBox.Show(msgText, _selectedEntryName, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            this.Update();

            if (ret == DialogResult.Yes)
            {
                // The next selection is worked out before deleting, while Count still includes the
                // doomed row. With 5 rows, index 2 stays 2 (the following row moves up) and index
                // 4 becomes 3. With a single row, 0 stays 0, and setupEntry then finds the list
                // empty and clears the selection state.
                int newSelectedEntryIndex = 0;
                if (_selectedEntryIndex < (listEntry.Items.Count - 1))
                {
                    newSelectedEntryIndex = _selectedEntryIndex;
                }
                else if (0 < _selectedEntryIndex)
                {
                    newSelectedEntryIndex = _selectedEntryIndex - 1;
                }

                _dialup.DeleteEntry(_selectedEntryName);
                setupEntry(newSelectedEntryIndex);
            }
        }

        private void buttonProperty_Click(object sender, EventArgs e)
        {
            if (_selectedEntryName == "")
            {
                return;
            }

            // The entry properties dialog is modal to this window; the list is rebuilt afterwards
            // so changed modem or phone number values show up.
            _dialup.ShowEntryDialog(this.Handle, _selectedEntryName);
            setupEntry(_selectedEntryIndex);
        }

        private void buttonAuth_Click(object sender, EventArgs e)
        {
            if (_selectedEntryName == "")
            {
                return;
            }

            string authUserName = _dialup.GetEntryUserName(_selectedEntryName);
            string authPassword = _dialup.GetEntryPassword(_selectedEntryName);

            // The current user name and password seed the dialog, whose title is set to the entry
            // name.
            FormDlgEditAuth dlgEditAuth = new FormDlgEditAuth(authUserName, authPassword);
            dlgEditAuth.Text = _selectedEntryName;
            DialogResult ret = dlgEditAuth.ShowDialog();
            this.Update();

            if (ret == DialogResult.OK)
            {
                // On OK the user name is always written back, but the password only when the
                // dialog reports EditPassword, so an untouched password field leaves the stored
                // one unchanged.
                _dialup.SetEntryUserName(_selectedEntryName, dlgEditAuth.UserName);
                if (dlgEditAuth.EditPassword)
                {
                    _dialup.SetEntryPassword(_selectedEntryName, dlgEditAuth.Password);
                }
            }

            dlgEditAuth.Dispose();

            setupEntry(_selectedEntryIndex);
        }

        private void buttonDial_Click(object sender, EventArgs e)
        {
            if (_selectedEntryName == "")
            {
                return;
            }

            // Connection state is refreshed first so that dialling is skipped when a connection is
            // already up.
            _dialup.UpdateConnectData();
            if (_dialup.Connected == true)
            {
                return;
            }

            bool connectStatus = false;

            // The radio choice picks between the two dialling dialogs; each returns whether the
            // connection came up.
            if (radioDialWininet.Checked)
            {
                connectStatus = _dialup.ShowInternetDialDialog(this.Handle, _selectedEntryName);
            }
            else
            {
                connectStatus = _dialup.ShowRasDialDialog(this.Handle, _selectedEntryName);
            }

            if (connectStatus)
            {
                // startMonitor blocks inside its polling loop until the connection ends, so this
                // click handler does not return until then.
                startMonitor();
            }
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Refreshes both the connection data and the entry list, then either enters the
            // monitoring loop or resets the monitor labels to zero.
            _dialup.UpdateConnectData();
            setupEntry(_selectedEntryIndex);

            if (_dialup.Connected)
            {
                startMonitor();
            }
            else
            {
                initializeMonitor();
            }

            Cursor.Current = Cursors.Default;
        }

        private void buttonHangup_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Only the hang-up call is made here; the monitor labels keep their last values until
            // Update or a later refresh resets them.
            _dialup.HangUp();
            Cursor.Current = Cursors.Default;
        }

        private void listEntry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection leaves both fields holding the last selected row, so buttons
            // still act on that entry.
            if (0 < listEntry.SelectedItems.Count)
            {
                _selectedEntryIndex = listEntry.SelectedItems[0].Index;
                _selectedEntryName = listEntry.SelectedItems[0].Text;
            }
        }

        private void listEntry_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // When the user cancels or leaves the label unchanged, the ListView reports Label as
            // null.
            string newEntryName = e.Label;

            // The edit is always cancelled so the ListView keeps its old text; the row text then
            // comes only from the rebuilt list, which shows the name RenameEntry actually
            // produced.
            e.CancelEdit = true;

            _dialup.RenameEntry(_selectedEntryName, newEntryName);

            setupEntry(_selectedEntryIndex);
        }

        private void listEntry_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row behaves like pressing Property, so it opens the same entry
            // properties dialog.
            buttonProperty_Click(null, null);
        }

        /// <summary>
        /// Rebuilds listEntry from the current entry names and reselects the row at selectIndex.
        /// Selecting a row fires listEntry_SelectedIndexChanged, which sets _selectedEntryIndex and
        /// _selectedEntryName. When the index is out of range or there are no names, both fields
        /// are reset to 0 and "".
        /// </summary>
        private void setupEntry(int selectIndex)
        {
            // BeginUpdate and EndUpdate suppress redrawing while every row is cleared and
            // re-added.
            listEntry.BeginUpdate();
            listEntry.Items.Clear();

            string[] items = _dialup.GetEntryNames();
            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    string entryName = items[i];
                    string modemName = _dialup.GetEntryModemName(entryName);
                    string phoneNumber = _dialup.GetEntryPhoneNumber(entryName);
                    // Because the designer sets Sorting to Ascending, rows are ordered by entry
                    // name whatever order GetEntryNames returns, so selectIndex is a position in
                    // that sorted list.
                    ListViewItem listViewItem = new ListViewItem(new string[] { entryName, modemName, phoneNumber });
                    listEntry.Items.Add(listViewItem);
                }

                if (0 <= selectIndex && selectIndex < listEntry.Items.Count)
                {
                    listEntry.Items[selectIndex].Selected = true;
                }
                else
                {
                    _selectedEntryIndex = 0;
                    _selectedEntryName = "";
                }
            }
            else
            {
                _selectedEntryIndex = 0;
                _selectedEntryName = "";
            }

            listEntry.EndUpdate();
        }

        private void initializeMonitor()
        {
            labelEntryName.Text = "";
            labelConnectDuration.Text = "00:00:00";
            labelConnectSpeed.Text = "0";
            labelSentBytes.Text = "0";
            labelReceivedBytes.Text = "0";
        }

        /// <summary>
        /// Copies the current connection figures from AwDialup into the monitor labels.
        /// </summary>
        private void setupMonitor()
        {
            labelEntryName.Text = _dialup.ConnectEntryName;

            // ConnectDuration is divided by 1000 and floored to whole seconds before splitting.
            // For example, 3725500 gives 3725 s, so hours 1, minutes 62 - 60 = 2, seconds 3725 -
            // 3720 = 5, shown as "01:02:05". The "00" format pads to two digits but lets hours
            // grow past 99.
            int totalSeconds = (int)Math.Floor(_dialup.ConnectDuration / 1000d);
            int hours = (int)Math.Floor(totalSeconds / 3600d);
            int minutes = (int)Math.Floor(totalSeconds / 60d) - (hours * 60);
            int seconds = totalSeconds - ((hours * 3600) + (minutes * 60));
            labelConnectDuration.Text = hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");

            // "#,##0" groups thousands with the current culture's separator and shows at least one
            // digit, so 0 prints as "0".
            labelConnectSpeed.Text = _dialup.ConnectSpeed.ToString("#,##0");
            labelSentBytes.Text = _dialup.SentBytes.ToString("#,##0");
            labelReceivedBytes.Text = _dialup.ReceivedBytes.ToString("#,##0");
        }

        /// <summary>
        /// Shows the figures at once, then polls every 100 ms. The labels are refreshed once more
        /// than TicksPerSecond (10,000,000 ticks, one second) has passed since the last refresh.
        /// </summary>
        private void startMonitor()
        {
            if (_monitorRunning == true)
            {
                return;
            }

            _monitorRunning = true;

            setupMonitor();

            long time = DateTime.Now.Ticks;
            // Each pass checks both the connection and IsDisposed, since closing the window can be
            // processed inside Application.DoEvents while the loop runs.
            while (_dialup.Connected == true && !this.IsDisposed)
            {
                // Pumping messages keeps the window responsive during the loop; other handlers,
                // including Hangup and closing, run from inside this call.
                Application.DoEvents();
                Thread.Sleep(100);
                if (TimeSpan.TicksPerSecond < (DateTime.Now.Ticks - time))
                {
                    // Re-checked after the sleep because the connection may have dropped or the
                    // form may have been disposed during DoEvents.
                    if (_dialup.Connected == true && !this.IsDisposed)
                    {
                        setupMonitor();
                    }
                    time = DateTime.Now.Ticks;
                }
            }

            // Cleared on every exit from the loop, so a later Dial or Update can start monitoring
            // again.
            _monitorRunning = false;
        }

        // Required designer variable.
        private IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuFileExit;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuHelpReadme;
        private ToolStripMenuItem menuHelpWebsite;
        private ToolStripMenuItem menuHelpAbout;
        private Button buttonDial;
        private Button buttonHangup;
        private Label labelReceivedBytes;
        private Label labelConnectDuration;
        private Label labelConnectSpeed;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label labelSentBytes;
        private Label label5;
        /// <summary>
        /// The designer checks this button by default, which is the dial method kept when the saved
        /// setting cannot be parsed.
        /// </summary>
        private RadioButton radioDialWininet;
        private Button buttonProperty;
        private Button buttonAuth;
        private GroupBox groupDialType;
        private Button buttonAdd;
        private Button buttonDelete;
        /// <summary>
        /// The designer sets this list to single selection, ascending sort and in-place label
        /// editing; setupEntry and the rename and delete handlers depend on those settings.
        /// </summary>
        private ListView listEntry;
        private Label label1;
        private Label labelEntryName;
        private GroupBox groupMonitor;
        private Label label6;
        private Label label8;
        private Label label7;
        private Button buttonUpdate;
        private ToolStripMenuItem menuFileExport;
        private ToolStripMenuItem menuFileImport;
        private ToolStripSeparator toolStripMenuItem1;
        private RadioButton radioDialRasdlg;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call,
            // not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.buttonDial = new System.Windows.Forms.Button();
            this.buttonHangup = new System.Windows.Forms.Button();
            this.labelReceivedBytes = new System.Windows.Forms.Label();
            this.labelConnectDuration = new System.Windows.Forms.Label();
            this.labelConnectSpeed = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelSentBytes = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.radioDialWininet = new System.Windows.Forms.RadioButton();
            this.buttonProperty = new System.Windows.Forms.Button();
            this.buttonAuth = new System.Windows.Forms.Button();
            this.groupDialType = new System.Windows.Forms.GroupBox();
            this.radioDialRasdlg = new System.Windows.Forms.RadioButton();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.listEntry = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.labelEntryName = new System.Windows.Forms.Label();
            this.groupMonitor = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.groupDialType.SuspendLayout();
            this.groupMonitor.SuspendLayout();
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
            this.menuFileImport.Click += new System.EventHandler(this.menuFileImport_Click);
            // 
            // menuFileExport
            // 
            this.menuFileExport.Name = "menuFileExport";
            this.menuFileExport.Size = new System.Drawing.Size(381, 22);
            this.menuFileExport.Text = "&Export Entry";
            this.menuFileExport.Click += new System.EventHandler(this.menuFileExport_Click);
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
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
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
            this.menuHelpReadme.Click += new System.EventHandler(this.menuHelpReadme_Click);
            // 
            // menuHelpWebsite
            // 
            this.menuHelpWebsite.Name = "menuHelpWebsite";
            this.menuHelpWebsite.Size = new System.Drawing.Size(321, 22);
            this.menuHelpWebsite.Text = "A&sterworld";
            this.menuHelpWebsite.Click += new System.EventHandler(this.menuHelpWebsite_Click);
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new System.Drawing.Size(321, 22);
            this.menuHelpAbout.Text = "&About";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // buttonDial
            // 
            this.buttonDial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonDial.Location = new System.Drawing.Point(60, 292);
            this.buttonDial.Name = "buttonDial";
            this.buttonDial.Size = new System.Drawing.Size(155, 24);
            this.buttonDial.TabIndex = 7;
            this.buttonDial.Text = "Dial";
            this.buttonDial.Click += new System.EventHandler(this.buttonDial_Click);
            // 
            // buttonHangup
            // 
            this.buttonHangup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonHangup.Location = new System.Drawing.Point(329, 292);
            this.buttonHangup.Name = "buttonHangup";
            this.buttonHangup.Size = new System.Drawing.Size(155, 24);
            this.buttonHangup.TabIndex = 9;
            this.buttonHangup.Text = "Hangup";
            this.buttonHangup.Click += new System.EventHandler(this.buttonHangup_Click);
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
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(25, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Time";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(25, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = "Sent";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(25, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 20);
            this.label5.TabIndex = 10;
            this.label5.Text = "Received";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // buttonProperty
            // 
            this.buttonProperty.Location = new System.Drawing.Point(276, 192);
            this.buttonProperty.Name = "buttonProperty";
            this.buttonProperty.Size = new System.Drawing.Size(100, 24);
            this.buttonProperty.TabIndex = 4;
            this.buttonProperty.Text = "Property";
            this.buttonProperty.UseVisualStyleBackColor = true;
            this.buttonProperty.Click += new System.EventHandler(this.buttonProperty_Click);
            // 
            // buttonAuth
            // 
            this.buttonAuth.Location = new System.Drawing.Point(384, 192);
            this.buttonAuth.Name = "buttonAuth";
            this.buttonAuth.Size = new System.Drawing.Size(100, 24);
            this.buttonAuth.TabIndex = 5;
            this.buttonAuth.Text = "Auth Data";
            this.buttonAuth.UseVisualStyleBackColor = true;
            this.buttonAuth.Click += new System.EventHandler(this.buttonAuth_Click);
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
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(60, 192);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(100, 24);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(168, 192);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(100, 24);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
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
            this.listEntry.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listEntry_AfterLabelEdit);
            this.listEntry.SelectedIndexChanged += new System.EventHandler(this.listEntry_SelectedIndexChanged);
            this.listEntry.DoubleClick += new System.EventHandler(this.listEntry_DoubleClick);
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
            // buttonUpdate
            // 
            this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonUpdate.Location = new System.Drawing.Point(223, 292);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(100, 24);
            this.buttonUpdate.TabIndex = 8;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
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
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupDialType.ResumeLayout(false);
            this.groupMonitor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
