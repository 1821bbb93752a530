/*
 * Runs a Windows Forms window that manages a hosts-file block list. At load it asks Utility about
 * activation, registration and startup errors, then shows one of three stacked panels: first-run
 * activation, password entry or the block-list editor. The shared sites list holds Site objects
 * that the editor changes, mirrors to Host and redraws in the list view. On close the list is
 * written back through Utility.SetSites, but only while admin is still true. Trial mode swaps the
 * banner and brings back the Register menu.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Website_Blocker
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pbHeader;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel pnlFirstRun;
		private System.Windows.Forms.TextBox txtFREmail;
		private System.Windows.Forms.TextBox txtFRPassword;
		private System.Windows.Forms.TextBox txtFRConfirm;
		private System.Windows.Forms.Button btnFROK;
		private System.Windows.Forms.Button btnNROK;
		private System.Windows.Forms.Label label6;

		/// <summary>
		/// Placeholder texts for empty boxes: each Enter handler clears a box that still shows its
		/// placeholder, and each Leave handler puts it back when the box is left empty.
		/// </summary>
		private string defaultFRPasswordText = "Password";
		private string defaultFRConfirmText = "Confirm Password";
		private string defaultFREmailText = "Enter Email Address";
		private string defaultNRPasswordText = "Password";
		private string defaultCFGWebsiteText = "Enter Website (i.e. www.website.com)";
		private System.Windows.Forms.Panel pnlNormalRun;
		private System.Windows.Forms.TextBox txtNRPassword;
		private System.Windows.Forms.Panel pnlConfig;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtCFGWebsite;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnCFGAdd;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel lnkForgot;
		private ColumnHeader columnHeader1;
		private Button btnBlock;
		private Button btnUnblock;
		private Button btnDelete;
		private ListView lstWebSites;
		private ImageList imgList;
		/// <summary>
		/// Site objects loaded by Utility.GetSites and reloaded in ShowConfig; list view items keep
		/// references to these same objects in Tag, so Block, Unblock and Delete act on this list.
		/// </summary>
		private ArrayList sites;
		private PictureBox pbBlock;
		private Label label11;
		private Label label12;
		private PictureBox pbUnblocked;
		private Label label13;
		/// <summary>
		/// Set when Initialize returns -13; from then on adding a site first asks the user to allow
		/// the change in their anti-spyware tool.
		/// </summary>
		private bool antiSpyware = false;
		/// <summary>
		/// Starts true and is cleared on any fatal startup error, so Form1_Closing skips saving the
		/// site list.
		/// </summary>
		private bool admin = true;
		private MenuItem menuItem1;
		private MainMenu mainMenu;
		private MenuItem mnuBuy;
		private MenuItem mnuBought;
		private bool trial = false;
		
		public Form1()
		{
			InitializeComponent();
			// The designer lays the panels out across a 658x795 client area; this shrinks the
			// window to one panel column, and the next three lines put every panel at the same
			// point so visibility alone picks which one shows.
			this.Size = new Size(344, 445);
			this.pnlFirstRun.Location = new Point(8, 83);
			this.pnlConfig.Location = new Point(8, 83);
			this.pnlNormalRun.Location = new Point(8, 83);
			// The password boxes have no PasswordChar yet, so their placeholders read as plain
			// text until the Enter handlers switch on masking.
			this.txtFRPassword.Text = this.defaultFRPasswordText;
			this.txtFRConfirm.Text = this.defaultFRConfirmText;
			this.txtFREmail.Text = this.defaultFREmailText;
			this.txtNRPassword.Text = this.defaultNRPasswordText;
			this.txtCFGWebsite.Text = this.defaultCFGWebsiteText;
			// Legend pictures use the same indexes as PopulateList: image 0 marks a blocked site,
			// image 1 an unblocked one.
			pbBlock.Image = imgList.Images[0];
			pbUnblocked.Image = imgList.Images[1];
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
            this.pbHeader = new System.Windows.Forms.PictureBox();
            this.pnlFirstRun = new System.Windows.Forms.Panel();
            this.btnFROK = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFRConfirm = new System.Windows.Forms.TextBox();
            this.txtFRPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFREmail = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlNormalRun = new System.Windows.Forms.Panel();
            this.lnkForgot = new System.Windows.Forms.LinkLabel();
            this.txtNRPassword = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnNROK = new System.Windows.Forms.Button();
            this.pnlConfig = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.pbUnblocked = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pbBlock = new System.Windows.Forms.PictureBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUnblock = new System.Windows.Forms.Button();
            this.btnBlock = new System.Windows.Forms.Button();
            this.btnCFGAdd = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCFGWebsite = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lstWebSites = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuBuy = new System.Windows.Forms.MenuItem();
            this.mnuBought = new System.Windows.Forms.MenuItem();
            this.pnlFirstRun.SuspendLayout();
            this.pnlNormalRun.SuspendLayout();
            this.pnlConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbHeader
            // 
            this.pbHeader.Location = new System.Drawing.Point(0, 1);
            this.pbHeader.Name = "pbHeader";
            this.pbHeader.Size = new System.Drawing.Size(342, 81);
            this.pbHeader.TabIndex = 0;
            this.pbHeader.TabStop = false;
            // 
            // pnlFirstRun
            // 
            this.pnlFirstRun.Controls.Add(this.btnFROK);
            this.pnlFirstRun.Controls.Add(this.label5);
            this.pnlFirstRun.Controls.Add(this.txtFRConfirm);
            this.pnlFirstRun.Controls.Add(this.txtFRPassword);
            this.pnlFirstRun.Controls.Add(this.label4);
            this.pnlFirstRun.Controls.Add(this.label3);
            this.pnlFirstRun.Controls.Add(this.txtFREmail);
            this.pnlFirstRun.Controls.Add(this.label1);
            this.pnlFirstRun.Location = new System.Drawing.Point(8, 96);
            this.pnlFirstRun.Name = "pnlFirstRun";
            this.pnlFirstRun.Size = new System.Drawing.Size(320, 336);
            this.pnlFirstRun.TabIndex = 1;
            // 
            // btnFROK
            // 
            this.btnFROK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFROK.Location = new System.Drawing.Point(120, 248);
            this.btnFROK.Name = "btnFROK";
            this.btnFROK.TabIndex = 8;
            this.btnFROK.Text = "OK";
            this.btnFROK.Click += new System.EventHandler(this.btnFROK_Click);
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Firebrick;
            this.label5.Location = new System.Drawing.Point(48, 280);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(224, 40);
            this.label5.TabIndex = 7;
            this.label5.Text = "PLEASE NOTE: You MUST be able to connect to the internet to continue!";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtFRConfirm
            // 
            this.txtFRConfirm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtFRConfirm.Location = new System.Drawing.Point(64, 208);
            this.txtFRConfirm.Name = "txtFRConfirm";
            this.txtFRConfirm.Size = new System.Drawing.Size(192, 20);
            this.txtFRConfirm.TabIndex = 6;
            this.txtFRConfirm.Text = "";
            this.txtFRConfirm.Leave += new System.EventHandler(this.txtFRConfirm_Leave);
            this.txtFRConfirm.Enter += new System.EventHandler(this.txtFRConfirm_Enter);
            // 
            // txtFRPassword
            // 
            this.txtFRPassword.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtFRPassword.Location = new System.Drawing.Point(64, 176);
            this.txtFRPassword.Name = "txtFRPassword";
            this.txtFRPassword.Size = new System.Drawing.Size(192, 20);
            this.txtFRPassword.TabIndex = 5;
            this.txtFRPassword.Text = "";
            this.txtFRPassword.Leave += new System.EventHandler(this.txtFRPassword_Leave);
            this.txtFRPassword.Enter += new System.EventHandler(this.txtFRPassword_Enter);
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(16, 144);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(296, 23);
            this.label4.TabIndex = 4;
            this.label4.Text = "(write down your password and keep it in a secure place)";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(64, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 23);
            this.label3.TabIndex = 3;
            this.label3.Text = "Please Create Password";
            // 
            // txtFREmail
            // 
            this.txtFREmail.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtFREmail.Location = new System.Drawing.Point(64, 80);
            this.txtFREmail.Name = "txtFREmail";
            this.txtFREmail.Size = new System.Drawing.Size(192, 20);
            this.txtFREmail.TabIndex = 2;
            this.txtFREmail.Text = "";
            this.txtFREmail.Leave += new System.EventHandler(this.txtFREmail_Leave);
            this.txtFREmail.Enter += new System.EventHandler(this.txtFREmail_Enter);
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(40, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please Enter Your Email Address";
            // 
            // pnlNormalRun
            // 
            this.pnlNormalRun.Controls.Add(this.lnkForgot);
            this.pnlNormalRun.Controls.Add(this.txtNRPassword);
            this.pnlNormalRun.Controls.Add(this.label6);
            this.pnlNormalRun.Controls.Add(this.btnNROK);
            this.pnlNormalRun.Location = new System.Drawing.Point(336, 96);
            this.pnlNormalRun.Name = "pnlNormalRun";
            this.pnlNormalRun.Size = new System.Drawing.Size(320, 336);
            this.pnlNormalRun.TabIndex = 9;
            // 
            // lnkForgot
            // 
            this.lnkForgot.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lnkForgot.DisabledLinkColor = System.Drawing.Color.Blue;
            this.lnkForgot.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lnkForgot.Location = new System.Drawing.Point(160, 144);
            this.lnkForgot.Name = "lnkForgot";
            this.lnkForgot.Size = new System.Drawing.Size(96, 16);
            this.lnkForgot.TabIndex = 11;
            this.lnkForgot.TabStop = true;
            this.lnkForgot.Text = "Forgot Password?";
            this.lnkForgot.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkForgot.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkForgot_LinkClicked);
            // 
            // txtNRPassword
            // 
            this.txtNRPassword.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtNRPassword.Location = new System.Drawing.Point(72, 120);
            this.txtNRPassword.Name = "txtNRPassword";
            this.txtNRPassword.Size = new System.Drawing.Size(176, 20);
            this.txtNRPassword.TabIndex = 10;
            this.txtNRPassword.Text = "";
            this.txtNRPassword.Leave += new System.EventHandler(this.txtNRPassword_Leave);
            this.txtNRPassword.Enter += new System.EventHandler(this.txtNRPassword_Enter);
            // 
            // label6
            // 
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(56, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(216, 23);
            this.label6.TabIndex = 9;
            this.label6.Text = "Please Enter Your Password";
            // 
            // btnNROK
            // 
            this.btnNROK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNROK.Location = new System.Drawing.Point(120, 176);
            this.btnNROK.Name = "btnNROK";
            this.btnNROK.TabIndex = 8;
            this.btnNROK.Text = "OK";
            this.btnNROK.Click += new System.EventHandler(this.btnNROK_Click);
            // 
            // pnlConfig
            // 
            this.pnlConfig.Controls.Add(this.label13);
            this.pnlConfig.Controls.Add(this.pbUnblocked);
            this.pnlConfig.Controls.Add(this.label12);
            this.pnlConfig.Controls.Add(this.label11);
            this.pnlConfig.Controls.Add(this.pbBlock);
            this.pnlConfig.Controls.Add(this.btnDelete);
            this.pnlConfig.Controls.Add(this.btnUnblock);
            this.pnlConfig.Controls.Add(this.btnBlock);
            this.pnlConfig.Controls.Add(this.btnCFGAdd);
            this.pnlConfig.Controls.Add(this.label10);
            this.pnlConfig.Controls.Add(this.txtCFGWebsite);
            this.pnlConfig.Controls.Add(this.label9);
            this.pnlConfig.Controls.Add(this.label8);
            this.pnlConfig.Controls.Add(this.label7);
            this.pnlConfig.Controls.Add(this.lstWebSites);
            this.pnlConfig.Location = new System.Drawing.Point(8, 448);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(320, 336);
            this.pnlConfig.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(224, 164);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 16);
            this.label13.TabIndex = 21;
            this.label13.Text = "= Unblocked]";
            // 
            // pbUnblocked
            // 
            this.pbUnblocked.Location = new System.Drawing.Point(208, 162);
            this.pbUnblocked.Name = "pbUnblocked";
            this.pbUnblocked.Size = new System.Drawing.Size(16, 16);
            this.pbUnblocked.TabIndex = 20;
            this.pbUnblocked.TabStop = false;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(120, 164);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(8, 16);
            this.label12.TabIndex = 19;
            this.label12.Text = "[";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(144, 164);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 16);
            this.label11.TabIndex = 18;
            this.label11.Text = "= Blocked";
            // 
            // pbBlock
            // 
            this.pbBlock.Location = new System.Drawing.Point(128, 162);
            this.pbBlock.Name = "pbBlock";
            this.pbBlock.Size = new System.Drawing.Size(16, 16);
            this.pbBlock.TabIndex = 17;
            this.pbBlock.TabStop = false;
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(216, 304);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TabIndex = 16;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUnblock
            // 
            this.btnUnblock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUnblock.Location = new System.Drawing.Point(128, 304);
            this.btnUnblock.Name = "btnUnblock";
            this.btnUnblock.TabIndex = 15;
            this.btnUnblock.Text = "Unblock";
            this.btnUnblock.Click += new System.EventHandler(this.btnUnblock_Click);
            // 
            // btnBlock
            // 
            this.btnBlock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBlock.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnBlock.Location = new System.Drawing.Point(40, 304);
            this.btnBlock.Name = "btnBlock";
            this.btnBlock.TabIndex = 14;
            this.btnBlock.Text = "Block";
            this.btnBlock.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // btnCFGAdd
            // 
            this.btnCFGAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCFGAdd.Location = new System.Drawing.Point(120, 128);
            this.btnCFGAdd.Name = "btnCFGAdd";
            this.btnCFGAdd.TabIndex = 6;
            this.btnCFGAdd.Text = "ADD";
            this.btnCFGAdd.Click += new System.EventHandler(this.btnCFGAdd_Click);
            // 
            // label10
            // 
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label10.Location = new System.Drawing.Point(24, 160);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(88, 23);
            this.label10.TabIndex = 4;
            this.label10.Text = "BLOCK List";
            // 
            // txtCFGWebsite
            // 
            this.txtCFGWebsite.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtCFGWebsite.Location = new System.Drawing.Point(40, 104);
            this.txtCFGWebsite.Name = "txtCFGWebsite";
            this.txtCFGWebsite.Size = new System.Drawing.Size(256, 20);
            this.txtCFGWebsite.TabIndex = 3;
            this.txtCFGWebsite.Text = "";
            this.txtCFGWebsite.Leave += new System.EventHandler(this.txtCFGWebsite_Leave);
            this.txtCFGWebsite.Enter += new System.EventHandler(this.txtCFGWebsite_Enter);
            // 
            // label9
            // 
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label9.Location = new System.Drawing.Point(104, 80);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 23);
            this.label9.TabIndex = 2;
            this.label9.Text = "Enter Website";
            // 
            // label8
            // 
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label8.Location = new System.Drawing.Point(24, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(280, 56);
            this.label8.TabIndex = 1;
            this.label8.Text = "To BLOCK sites, enter the website address and click the \rADD Site button. To BLOC" +
                "K UNBLOCK or DELETE a site, \rCheck the box(s) and click BLOCK, UNBLOCK or DELETE" +
                " buttons.";
            // 
            // label7
            // 
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label7.Location = new System.Drawing.Point(24, 0);
            this.label7.Name = "label7";
            this.label7.TabIndex = 0;
            this.label7.Text = "Instructions";
            // 
            // lstWebSites
            // 
            this.lstWebSites.CheckBoxes = true;
            this.lstWebSites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                           this.columnHeader1});
            this.lstWebSites.FullRowSelect = true;
            this.lstWebSites.GridLines = true;
            this.lstWebSites.Location = new System.Drawing.Point(40, 184);
            this.lstWebSites.Name = "lstWebSites";
            this.lstWebSites.Size = new System.Drawing.Size(256, 112);
            this.lstWebSites.SmallImageList = this.imgList;
            this.lstWebSites.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstWebSites.TabIndex = 13;
            this.lstWebSites.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Site";
            this.columnHeader1.Width = 250;
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.menuItem1});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.mnuBuy,
                                                                                      this.mnuBought});
            this.menuItem1.Text = "Register";
            // 
            // mnuBuy
            // 
            this.mnuBuy.Index = 0;
            this.mnuBuy.Text = "Buy";
            this.mnuBuy.Click += new System.EventHandler(this.mnuBuy_Click);
            // 
            // mnuBought
            // 
            this.mnuBought.Index = 1;
            this.mnuBought.Text = "Already Purchased?";
            this.mnuBought.Click += new System.EventHandler(this.mnuBought_Click);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(658, 795);
            this.Controls.Add(this.pnlFirstRun);
            this.Controls.Add(this.pbHeader);
            this.Controls.Add(this.pnlNormalRun);
            this.Controls.Add(this.pnlConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.Name = "Form1";
            this.Text = "Website-Blocker™";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.pnlFirstRun.ResumeLayout(false);
            this.pnlNormalRun.ResumeLayout(false);
            this.pnlConfig.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			bool good = true;
			// The Register menu is hidden at start; only SetTrial puts it back.
			this.Menu = null;

			sites = Utility.GetSites();
			bool act = Utility.Activated();

			bool purchased = false;
			// An unactivated install is passed to Initialize as purchased; whether it runs as a
			// trial is decided later, after activation in btnFROK_Click.
			if(act)
			{
				purchased = Utility.IsRegistered();
			}
			else
			{
				purchased = true;
			}

			int error = Utility.Initialize(purchased);
		
			// Zero and -13 are the only codes that keep the window open. For example, -12 shows
			// the administrator message, clears good and admin, and closes the form.
			if(error != 0 && error != -13)
			{
				string message = "";
				switch (error)
				{
					case -10:
						message = "You are running an Unsupported Operating System.";
						break;
					case -11:
						message = "There was an unknown Operating System Error";
						break;
					case -12:
						message = "You are not logged in as an Administrator.  \nPlease login as an Administrator and then start Website-Blocker";
						break;
					// This case cleans the hosts file, shows its own dialog and leaves message
					// empty, so no extra error box appears.
					case -14:
						message = "";
						Host.CleanHosts();
						TrialExpired frmTrialExpired = new TrialExpired();
						frmTrialExpired.ShowDialog();
						admin = false;
						this.Close();
						break;
					default:
						message = "There was an unknown error starting Website-Blocker.\nPlease contact Website-Blocker Support at http://www.vendor.example/contactus.aspx";
						break;
				}

				good = false;
				// Clearing admin stops Form1_Closing from writing the site list after a failed
				// start.
				admin = false;

				if(message!= "")
				{
					MessageBox.Show(message, "Website-Blocker Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				this.Close();
			}
			else if (error == -13)
			{
				antiSpyware = true;
				MessageBox.Show("You are running Anti-Spyware Protection, \nplease allow Website-Blocker to make changes to your host file", "Website-Blocker", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			if(good)
			{
				this.pbHeader.Image = new Bitmap(typeof(Form1), "Banner.png");

				// An activated copy that is not purchased goes into trial mode and then to the
				// password prompt; an unactivated one gets the activation panel.
				if(act)
				{
					if(!purchased)
					{
						SetTrial();
					}
					ShowNormalRun();
				}
				else
				{
					ShowFirstRun();
				}
			}
		}

		private void btnFROK_Click(object sender, System.EventArgs e)
		{
			// Both password boxes must hold the same text; their placeholders differ, so two
			// untouched boxes never pass this check.
			if(txtFREmail.Text != "" 
				&& txtFRPassword.Text == txtFRConfirm.Text)
			{
				Cursor.Current = Cursors.WaitCursor;

				btnFROK.Text = "Activating...";
				btnFROK.Enabled = false;

				// Zero means success; other codes map to a message, or for -3 and -5 to a
				// dedicated dialog that leaves message empty.
				int ret = Utility.ActivateUser(txtFREmail.Text, txtFRPassword.Text);
				
				if(ret == 0)
				{
					// After activation the purchase check picks between registered and trial, then
					// the editor opens directly with no password prompt.
					if(Utility.CheckPurchased())
					{
						Utility.SetRegistered();
					}
					else
					{
						SetTrial();
					}
					ShowConfig();
				}
				else
				{
					string message = "";
					switch (ret)
					{
						case -1:
							message = "Could not connect to the internet.  Please connect and try again.";
							break;
						case -3:
							InvalidEmail frmEmail = new InvalidEmail();
							frmEmail.ShowDialog();
							break;
						case -4:
							message = "Invalid Password\nPassword does not match previously activated licenses";
							break;
						case -5:
							MaxLicenses frmMax = new MaxLicenses();
							frmMax.ShowDialog();
							break;
						default:
							message = "An error has occured, please try again";
							break;
					}

					if(message!= "")
					{
						MessageBox.Show(message, "Website-Blocker Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
		
				// The button is restored in both the success and failure branches.
				btnFROK.Text = "OK";
				btnFROK.Enabled = true;

				Cursor.Current = Cursors.Arrow;
			}
			else
			{
				MessageBox.Show("Please Enter Email Address and Confirm Password", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Switches to trial mode: sets the trial flag, loads the trial banner and restores the
		/// Register menu.
		/// </summary>
		private void SetTrial()
		{
			trial = true;
			this.pbHeader.Image = new Bitmap(typeof(Form1), "BannerTrial.png");
			this.Menu = mainMenu;
		}

		/// <summary>
		/// Each Show method makes exactly one panel visible and sets AcceptButton so that pressing
		/// Enter clicks that panel's main button.
		/// </summary>
		private void ShowFirstRun()
		{
			this.pnlNormalRun.Visible = false;
			this.pnlFirstRun.Visible = true;
			this.pnlConfig.Visible = false;
			txtFREmail.Focus();
			this.AcceptButton = btnFROK;
		}

		private void ShowNormalRun()
		{
			this.pnlNormalRun.Visible = true;
			this.pnlFirstRun.Visible = false;
			this.pnlConfig.Visible = false;
			this.ActiveControl = txtNRPassword;
			this.AcceptButton = btnNROK;
		}

		private void ShowConfig()
		{
			this.pnlNormalRun.Visible = false;
			this.pnlFirstRun.Visible = false;
			this.pnlConfig.Visible = true;
			this.AcceptButton = btnCFGAdd;
			// Sites are reloaded and passed, with the hosts path, to Host before the list is
			// drawn, so the view and Host start from the same collection.
			sites = Utility.GetSites();
			Host.Initialize(Utility.GetHostsPath(), sites);
			PopulateList();
		}

		private void btnNROK_Click(object sender, System.EventArgs e)
		{
			// A wrong password clears the box and puts focus back in it for another try.
			if(Utility.CheckPassword(txtNRPassword.Text))
			{
				ShowConfig();
			}
			else
			{
				MessageBox.Show("Invalid Password, Please try again", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtNRPassword.Text = "";
				this.ActiveControl = txtNRPassword;
			}
		}

		/// <summary>
		/// On entry a box still showing its placeholder is emptied and masked with '*'; the
		/// matching Leave handler unmasks it with char 0 and restores the placeholder if it was
		/// left empty.
		/// </summary>
		private void txtFRPassword_Enter(object sender, System.EventArgs e)
		{
			if(txtFRPassword.Text == this.defaultFRPasswordText)
			{
				txtFRPassword.Text = "";
				txtFRPassword.PasswordChar = Convert.ToChar("*");
			}
		}

		private void txtFRPassword_Leave(object sender, System.EventArgs e)
		{
			if(txtFRPassword.Text == "")
			{
				txtFRPassword.PasswordChar = Convert.ToChar(0);
				txtFRPassword.Text = this.defaultFRPasswordText;
			}
		}

		private void txtFRConfirm_Enter(object sender, System.EventArgs e)
		{
			if(txtFRConfirm.Text == this.defaultFRConfirmText)
			{
				txtFRConfirm.Text = "";
				txtFRConfirm.PasswordChar = Convert.ToChar("*");
			}
		}

		private void txtFRConfirm_Leave(object sender, System.EventArgs e)
		{
			if(txtFRConfirm.Text == "")
			{
				txtFRConfirm.PasswordChar = Convert.ToChar(0);
				txtFRConfirm.Text = this.defaultFRConfirmText;
			}
		}

		private void txtNRPassword_Enter(object sender, System.EventArgs e)
		{
			if(txtNRPassword.Text == this.defaultNRPasswordText)
			{
				txtNRPassword.Text = "";
				txtNRPassword.PasswordChar = Convert.ToChar("*");
			}
		}

		private void txtNRPassword_Leave(object sender, System.EventArgs e)
		{
		}

		private void txtCFGWebsite_Enter(object sender, System.EventArgs e)
		{
			if(txtCFGWebsite.Text == this.defaultCFGWebsiteText)
			{
				txtCFGWebsite.Text = "";
			}
		}

		private void txtCFGWebsite_Leave(object sender, System.EventArgs e)
		{
			if(txtCFGWebsite.Text == "")
			{
				txtCFGWebsite.Text = this.defaultCFGWebsiteText;
			}
		}

		private void txtFREmail_Enter(object sender, System.EventArgs e)
		{
			if(txtFREmail.Text == this.defaultFREmailText)
			{
				txtFREmail.Text = "";
			}
		}

		private void txtFREmail_Leave(object sender, System.EventArgs e)
		{
			if(txtFREmail.Text == "")
			{
				txtFREmail.Text = this.defaultFREmailText;
			}
		}

		/// <summary>
		/// Rebuilds the view from sites each time. Enabled sites get image 0 (blocked) and others
		/// image 1, every checkbox is cleared, and Tag keeps the Site for the button handlers.
		/// </summary>
		private void PopulateList()
		{
			this.lstWebSites.Items.Clear();
			ListViewItem itm;
			foreach(Site site in sites)
			{
				itm = new ListViewItem(site.Url);
				if(site.Enabled)
				{
					itm.ImageIndex = 0;
				}
				else
				{
					itm.ImageIndex = 1;
				}
				itm.Tag = site;
				itm.Checked = false;
				lstWebSites.Items.Add(itm);
			}
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The site list is saved only when startup succeeded.
			if(admin)
			{
				Utility.SetSites(sites);
			}
		}

		private void btnCFGAdd_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// The button stays disabled while adding. Empty or placeholder input is ignored
			// without a message, and any text without a dot gets a warning.
			this.btnCFGAdd.Enabled = false;
			this.btnCFGAdd.Text = "Adding...";
			if(txtCFGWebsite.Text != "" && txtCFGWebsite.Text != defaultCFGWebsiteText)
			{
				if(txtCFGWebsite.Text.IndexOf(".") == -1)
				{
					MessageBox.Show("Double Check your Website Address\nMust include .com, .net, .org, etc", "Oops", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					// The browser warning reappears on every add until the user ticks its box and
					// presses OK, which Utility.SetChecked records.
					if(!Utility.GetChecked())
					{
						BrowserWarning frmWarning = new BrowserWarning();
            
						if(frmWarning.ShowDialog() == DialogResult.OK)
						{
							if(frmWarning.Checked)
							{
								Utility.SetChecked();
							}
						}
					}
					string site = Host.FixUrl(txtCFGWebsite.Text);
					bool found = false;
					foreach(Site s in sites)
					{
						if(s.Url.Replace("www.", "") == site.Replace("www.", ""))
						{
							MessageBox.Show("Site Already Exists", "Site Exists", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							found = true;
							break;
						}
					}

					if(!found)
					{
						if(antiSpyware)
						{
							MessageBox.Show("Please click Allow on your AntiSpyware application");
						}
						Site st = new Site();
						st.Url = site;
						st.SubDomains = Utility.GetSubDomains(site.Replace("www.", ""));
						sites.Add(st);
						Host.AddSite(st);
						txtCFGWebsite.Text = "";
						PopulateList();
					}
				}
			}

			btnCFGAdd.Text = "ADD";
			btnCFGAdd.Enabled = true;

			Cursor.Current = Cursors.Arrow;
		}

		private void lnkForgot_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.FileName = "http://www.vendor.example/ForgotPassword.aspx";
			p.Start();
		}

		/// <summary>
		/// Draws black rules at y=0 and y=82 to frame the 81-pixel header picture that sits at y=1.
		/// </summary>
		private void Form1_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawLine(Pens.Black, new Point(0,0), new Point(this.Width, 0));
			e.Graphics.DrawLine(Pens.Black, new Point(0,82), new Point(this.Width, 82));
		}

		/// <summary>
		/// Each checked site is marked Enabled and passed to Host.EnableSite, then the view is
		/// rebuilt to show the new icons.
		/// </summary>
		private void btnBlock_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem item in lstWebSites.CheckedItems)
			{
				item.Checked = false;
				Site site = (Site)item.Tag;
				site.Enabled = true;
				Host.EnableSite(site);
			}
			PopulateList();
		}

		/// <summary>
		/// The reverse of Block: checked sites are marked not Enabled and passed to
		/// Host.DisableSite.
		/// </summary>
		private void btnUnblock_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem item in lstWebSites.CheckedItems)
			{
				item.Checked = false;
				Site site = (Site)item.Tag;
				site.Enabled = false;
				Host.DisableSite(site);
			}
			PopulateList();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if(MessageBox.Show("Are you sure you want to remove from the block list?", "Remove Sites", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				foreach(ListViewItem item in lstWebSites.CheckedItems)
				{
					// Sites are removed by the Tag reference, and Host then gets the whole
					// remaining list at once.
					sites.Remove(item.Tag);
				}
				Host.UpdateSites(sites);
				PopulateList();
			}
		}

		private void mnuBuy_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			// The stored email is added to the query string of the purchase page.
			p.StartInfo.FileName = "http://www.vendor.example/redirect.aspx?Email=" + Utility.GetEmail();
			p.Start();
		}

		private void mnuBought_Click(object sender, System.EventArgs e)
		{
			// On a confirmed purchase the copy is marked registered and the window closes, because
			// the trial banner and menu stay in place until restart.
			if(Utility.CheckPurchased())
			{
				Utility.SetRegistered();
				MessageBox.Show("Thank you for Purchasing Website-Blocker, please restart the program to enable Website-Blocker", "Thank You");
				this.Close();
			}
			else
			{
				MessageBox.Show("Our records indicate that you have not purchased Website-Blocker, \nplease click on the buy button to obtain a license", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
