using System;
using System.Windows.Forms;

namespace DialupMgr
{
	public class FormDlgSelectEntry : Form
	{
		private ListBox listEntry;
		private Button buttonOK;
		private Button buttonCancel;

		public FormDlgSelectEntry(string[] entryNames, int selectedIndex)
		{
			InitializeComponent();

			listEntry.Items.AddRange(entryNames);
			if (0 <= selectedIndex && selectedIndex < listEntry.Items.Count)
			{
				listEntry.SetSelected(selectedIndex, true);
			}
		}

		public string[] SelectedEntryNames
		{
			get
			{
				string[] names = new string[listEntry.SelectedItems.Count];
				listEntry.SelectedItems.CopyTo(names, 0);
				return names;
			}
		}

		private void InitializeComponent()
		{
			this.listEntry = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listEntry
			// 
			this.listEntry.Location = new System.Drawing.Point(15, 15);
			this.listEntry.Name = "listEntry";
			this.listEntry.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listEntry.Size = new System.Drawing.Size(270, 160);
			this.listEntry.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(95, 190);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(90, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(195, 190);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormDlgSelectEntry
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(300, 230);
			this.Controls.Add(this.listEntry);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDlgSelectEntry";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Entry";
			this.ResumeLayout(false);
		}
	}
}
