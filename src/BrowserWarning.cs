using System;
using System.Drawing;
using System.Windows.Forms;

namespace Website_Blocker
{
	/// <summary>
	/// Shown on each add until its box is ticked: blocking takes effect in a browser that is reopened.
	/// </summary>
	public class BrowserWarning : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckBox chkDontShow;
		private System.ComponentModel.Container components = null;

		public BrowserWarning()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True when the user ticked "Do not show this message again".
		/// </summary>
		public bool Checked
		{
			get
			{
				return chkDontShow.Checked;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.chkDontShow = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(264, 48);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Please close and reopen your web browser for newly blocked sites to take effect.";
			// 
			// chkDontShow
			// 
			this.chkDontShow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkDontShow.Location = new System.Drawing.Point(16, 72);
			this.chkDontShow.Name = "chkDontShow";
			this.chkDontShow.Size = new System.Drawing.Size(264, 24);
			this.chkDontShow.TabIndex = 1;
			this.chkDontShow.Text = "Do not show this message again";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(112, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// BrowserWarning
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 138);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chkDontShow);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "BrowserWarning";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Website-Blocker";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
