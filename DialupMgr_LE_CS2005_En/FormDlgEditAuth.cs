using System;
using System.Windows.Forms;

namespace DialupMgr
{
	public class FormDlgEditAuth : Form
	{
		private bool _editPassword = false;

		private Label label1;
		private Label label2;
		private TextBox textUserName;
		private TextBox textPassword;
		private Button buttonOK;
		private Button buttonCancel;

		public FormDlgEditAuth(string userName, string password)
		{
			InitializeComponent();

			textUserName.Text = userName;
			textPassword.Text = password;
			textPassword.TextChanged += new System.EventHandler(this.textPassword_TextChanged);
		}

		public string UserName
		{
			get { return textUserName.Text; }
		}

		public string Password
		{
			get { return textPassword.Text; }
		}

		/// <summary>true when the user changed the password</summary>
		public bool EditPassword
		{
			get { return _editPassword; }
		}

		private void textPassword_TextChanged(object sender, EventArgs e)
		{
			_editPassword = true;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textUserName = new System.Windows.Forms.TextBox();
			this.textPassword = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.Text = "User Name";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.Text = "Password";
			// 
			// textUserName
			// 
			this.textUserName.Location = new System.Drawing.Point(100, 15);
			this.textUserName.Name = "textUserName";
			this.textUserName.Size = new System.Drawing.Size(185, 20);
			this.textUserName.TabIndex = 0;
			// 
			// textPassword
			// 
			this.textPassword.Location = new System.Drawing.Point(100, 45);
			this.textPassword.Name = "textPassword";
			this.textPassword.PasswordChar = '*';
			this.textPassword.Size = new System.Drawing.Size(185, 20);
			this.textPassword.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(95, 85);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(90, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(195, 85);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormDlgEditAuth
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(300, 125);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textUserName);
			this.Controls.Add(this.textPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDlgEditAuth";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
