using System;
using System.Windows.Forms;

namespace DialupMgr
{
	public class FormDlgAbout : Form
	{
		private Label labelProduct;
		private Label labelEdition;
		private Label labelVersion;
		private Button buttonOK;

		public FormDlgAbout()
		{
			InitializeComponent();

			labelEdition.Text = AppValue.EditionName;
			labelVersion.Text = "Version " + typeof(FormDlgAbout).Assembly.GetName().Version.ToString();
		}

		private void InitializeComponent()
		{
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelEdition = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProduct
			// 
			this.labelProduct.Location = new System.Drawing.Point(20, 20);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(260, 20);
			this.labelProduct.Text = "Telsano Dialup Manager";
			// 
			// labelEdition
			// 
			this.labelEdition.Location = new System.Drawing.Point(20, 45);
			this.labelEdition.Name = "labelEdition";
			this.labelEdition.Size = new System.Drawing.Size(260, 20);
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(20, 70);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(260, 20);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(190, 105);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(90, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// FormDlgAbout
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(300, 145);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelEdition);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDlgAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
