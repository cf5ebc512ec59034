/*
 * A modal sign-in dialog that collects a username, a password and three nested remember/sign-in
 * options. Read/write properties let a caller prefill the fields before showing the dialog and
 * read them after it closes. Sign in and Cancel close it through their DialogResult values, and
 * Return in the password box acts like Sign in. All three check boxes route through
 * UpdateUIControls, so each option can stay checked only while the one above it is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sand.Services.CodeXchange.Client
{
	public class LoginForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label		lbUsername;
		private System.Windows.Forms.TextBox	txtUsername;
		private System.Windows.Forms.TextBox	txtPassword;
		private System.Windows.Forms.Label		lbPassword;
		private System.Windows.Forms.Button		btnOK;
		private System.Windows.Forms.Label		lbInfo;
		private System.Windows.Forms.LinkLabel	lnkForgotPassword;
		private System.Windows.Forms.Button		btnCancel;
		private System.Windows.Forms.Label		lbCreateAccount;
		private System.Windows.Forms.LinkLabel	lnkGetOne;
		private System.Windows.Forms.PictureBox	ptLoginBanner;
		private System.Windows.Forms.CheckBox	chkRememberMe;
		private System.Windows.Forms.CheckBox	chkRememberPassword;
		private System.Windows.Forms.CheckBox	chkSignInAutomatically;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LoginForm()
		{
			InitializeComponent();
			// Focus called before the form is shown may have no effect; TabIndex 0 on the username
			// box also gives it first focus.
			txtUsername.Focus();
		}

		/// <summary>
		/// Passes the text box contents straight through, with no trimming or validation, so an
		/// untouched box gives an empty string.
		/// </summary>
		public string Username
		{
			get
			{
				return txtUsername.Text;
			}
			set
			{
				txtUsername.Text = value;
			}
		}
		/// <summary>
		/// Returns the text as typed; PasswordChar only masks what is displayed.
		/// </summary>
		public string Password
		{
			get
			{
				return txtPassword.Text;
			}
			set
			{
				txtPassword.Text = value;
			}
		}

		/// <summary>
		/// Setting this to false raises CheckedChanged, which clears both dependent boxes through
		/// UpdateUIControls.
		/// </summary>
		public bool RememberUser
		{
			get
			{
				return chkRememberMe.Checked;
			}
			set
			{
				chkRememberMe.Checked = value;
			}
		}

		/// <summary>
		/// Setting this to true while RememberUser is false is undone at once, because the change
		/// handler sees Remember me unchecked. Callers must therefore set RememberUser first.
		/// </summary>
		public bool RememberPassword
		{
			get
			{
				return chkRememberPassword.Checked;
			}
			set
			{
				chkRememberPassword.Checked = value;
			}
		}

		/// <summary>
		/// Stays true only if both boxes above it are already checked. Setting RememberUser, then
		/// RememberPassword, then this property to true keeps all three; setting them in reverse
		/// order leaves only RememberUser checked.
		/// </summary>
		public bool SignInAutomatically
		{
			get
			{
				return chkSignInAutomatically.Checked;
			}
			set
			{
				chkSignInAutomatically.Checked = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.lbUsername = new System.Windows.Forms.Label();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lbPassword = new System.Windows.Forms.Label();
			this.lbInfo = new System.Windows.Forms.Label();
			this.ptLoginBanner = new System.Windows.Forms.PictureBox();
			this.lnkForgotPassword = new System.Windows.Forms.LinkLabel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lbCreateAccount = new System.Windows.Forms.Label();
			this.lnkGetOne = new System.Windows.Forms.LinkLabel();
			this.chkRememberMe = new System.Windows.Forms.CheckBox();
			this.chkRememberPassword = new System.Windows.Forms.CheckBox();
			this.chkSignInAutomatically = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(200, 264);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&Sign in";
			// 
			// lbUsername
			// 
			this.lbUsername.Location = new System.Drawing.Point(24, 112);
			this.lbUsername.Name = "lbUsername";
			this.lbUsername.Size = new System.Drawing.Size(136, 16);
			this.lbUsername.TabIndex = 2;
			this.lbUsername.Text = "Username";
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(104, 112);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(176, 21);
			this.txtUsername.TabIndex = 0;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(104, 144);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(176, 21);
			this.txtPassword.TabIndex = 1;
			this.txtPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyUp);
			// 
			// lbPassword
			// 
			this.lbPassword.Location = new System.Drawing.Point(24, 144);
			this.lbPassword.Name = "lbPassword";
			this.lbPassword.Size = new System.Drawing.Size(128, 16);
			this.lbPassword.TabIndex = 4;
			this.lbPassword.Text = "Password";
			// 
			// lbInfo
			// 
			this.lbInfo.Location = new System.Drawing.Point(8, 72);
			this.lbInfo.Name = "lbInfo";
			this.lbInfo.Size = new System.Drawing.Size(304, 16);
			this.lbInfo.TabIndex = 6;
			this.lbInfo.Text = "Enter your CodeXchange username and password to log in.";
			// 
			// ptLoginBanner
			// 
			this.ptLoginBanner.Image = ((System.Drawing.Image)(resources.GetObject("ptLoginBanner.Image")));
			this.ptLoginBanner.Location = new System.Drawing.Point(0, 0);
			this.ptLoginBanner.Name = "ptLoginBanner";
			this.ptLoginBanner.Size = new System.Drawing.Size(320, 64);
			this.ptLoginBanner.TabIndex = 7;
			this.ptLoginBanner.TabStop = false;
			// 
			// lnkForgotPassword
			// 
			this.lnkForgotPassword.Location = new System.Drawing.Point(101, 245);
			this.lnkForgotPassword.Name = "lnkForgotPassword";
			this.lnkForgotPassword.Size = new System.Drawing.Size(136, 16);
			this.lnkForgotPassword.TabIndex = 8;
			this.lnkForgotPassword.TabStop = true;
			this.lnkForgotPassword.Text = "Forgot your password?";
			this.lnkForgotPassword.Click += new System.EventHandler(this.lnkForgotPassword_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(104, 264);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "&Cancel";
			// 
			// lbCreateAccount
			// 
			this.lbCreateAccount.Location = new System.Drawing.Point(24, 302);
			this.lbCreateAccount.Name = "lbCreateAccount";
			this.lbCreateAccount.Size = new System.Drawing.Size(192, 16);
			this.lbCreateAccount.TabIndex = 10;
			this.lbCreateAccount.Text = "Don\'t have a CodeXchange account ?";
			// 
			// lnkGetOne
			// 
			this.lnkGetOne.Location = new System.Drawing.Point(216, 302);
			this.lnkGetOne.Name = "lnkGetOne";
			this.lnkGetOne.Size = new System.Drawing.Size(72, 16);
			this.lnkGetOne.TabIndex = 11;
			this.lnkGetOne.TabStop = true;
			this.lnkGetOne.Text = "Get one now.";
			this.lnkGetOne.Click += new System.EventHandler(this.lnkGetOne_Click);
			// 
			// chkRememberMe
			// 
			this.chkRememberMe.Location = new System.Drawing.Point(104, 171);
			this.chkRememberMe.Name = "chkRememberMe";
			this.chkRememberMe.Size = new System.Drawing.Size(94, 17);
			this.chkRememberMe.TabIndex = 12;
			this.chkRememberMe.Text = "&Remember me";
			this.chkRememberMe.CheckedChanged += new System.EventHandler(this.chkRememberMe_CheckedChanged);
			// 
			// chkRememberPassword
			// 
			this.chkRememberPassword.Location = new System.Drawing.Point(104, 194);
			this.chkRememberPassword.Name = "chkRememberPassword";
			this.chkRememberPassword.Size = new System.Drawing.Size(143, 17);
			this.chkRememberPassword.TabIndex = 13;
			this.chkRememberPassword.Text = "R&emember my password";
			this.chkRememberPassword.CheckedChanged += new System.EventHandler(this.chkRememberPassword_CheckedChanged);
			// 
			// chkSignInAutomatically
			// 
			this.chkSignInAutomatically.Location = new System.Drawing.Point(104, 217);
			this.chkSignInAutomatically.Name = "chkSignInAutomatically";
			this.chkSignInAutomatically.Size = new System.Drawing.Size(140, 17);
			this.chkSignInAutomatically.TabIndex = 14;
			this.chkSignInAutomatically.Text = "&Sign me in automatically";
			this.chkSignInAutomatically.CheckedChanged += new System.EventHandler(this.chkSignInAutomatically_CheckedChanged);
			// 
			// LoginForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(314, 334);
			this.Controls.Add(this.chkSignInAutomatically);
			this.Controls.Add(this.chkRememberPassword);
			this.Controls.Add(this.chkRememberMe);
			this.Controls.Add(this.lnkGetOne);
			this.Controls.Add(this.lbCreateAccount);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lnkForgotPassword);
			this.Controls.Add(this.ptLoginBanner);
			this.Controls.Add(this.lbInfo);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.lbPassword);
			this.Controls.Add(this.lbUsername);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CodeXchange Login";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void txtPassword_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return in the password box closes the dialog as OK, the same as pressing Sign in.
			if (e.KeyCode == Keys.Return)
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Process.Start with a web address hands it to the shell's default handler, and the dialog
		/// stays open.
		/// </summary>
		private void lnkGetOne_Click(object sender, System.EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.snippet-portal.example/Register.aspx");
		}

		private void lnkForgotPassword_Click(object sender, System.EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.snippet-portal.example/PasswordReminder.aspx");
		}

		/// <summary>
		/// All three handlers share one method, so the result does not depend on which box changed.
		/// </summary>
		private void chkRememberMe_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateUIControls();
		}

		private void chkRememberPassword_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateUIControls();
		}

		private void chkSignInAutomatically_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateUIControls();
		}

		/// <summary>
		/// Keeps the options nested: automatic sign-in needs a remembered password, which needs a
		/// remembered user. Setting Checked here fires CheckedChanged again, but the second pass
		/// changes nothing, so it stops.
		/// </summary>
		private void UpdateUIControls()
		{
			// Clearing Remember me also clears both dependent boxes.
			if (!chkRememberMe.Checked)
			{
				chkRememberPassword.Checked = false;
				chkSignInAutomatically.Checked = false;
			}

			// Checked after the first block, so automatic sign-in is cleared whether the user or
			// the password box was unchecked.
			if (!chkRememberPassword.Checked )
			{
				chkSignInAutomatically.Checked = false;
			}
		}
	}
}
