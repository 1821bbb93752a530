namespace Website_Blocker
{
	/// <summary>
	/// Shown on each add until its box is ticked: blocking takes effect in a browser that is reopened.
	/// </summary>
	public class BrowserWarning : MessageDialog
	{
		private System.Windows.Forms.CheckBox chkDontShow;

		public BrowserWarning() : base("Please close and reopen your web browser for newly blocked sites to take effect.")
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkDontShow = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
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
			this.btnOK.Location = new System.Drawing.Point(112, 104);
			// 
			// BrowserWarning
			// 
			this.ClientSize = new System.Drawing.Size(296, 138);
			this.Controls.Add(this.chkDontShow);
			this.Name = "BrowserWarning";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
