/*
 * Copies each client setting into a control when the form is built, and copies every control back
 * only when OK is clicked, so Cancel or closing the window leaves the settings untouched. The OK
 * button also carries DialogResult.OK, so its click handler writes the settings and the form then
 * closes with that result. When the encryption choice changes, the saved login is rewritten under
 * the new choice before the other settings are stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Sand.Services.CodeXchange.Client.Controls;

namespace Sand.Services.CodeXchange.Client
{
	/// <summary>
	/// Edits the client settings. They are read when the form opens and written on OK only.
	/// </summary>
	public class SettingsForm : System.Windows.Forms.Form
	{
		private OptionSectionPanel pnlGeneral;
		private System.Windows.Forms.CheckBox chkPreviewCode;
		private System.Windows.Forms.CheckBox chkAutoLogin;
		private OptionSectionPanel pnlSecurity;
		private System.Windows.Forms.CheckBox chkEncrypt;
		private OptionSectionPanel pnlProxy;
		private System.Windows.Forms.CheckBox chkUseProxy;
		private System.Windows.Forms.CheckBox chkUseIEProxySettings;
		private System.Windows.Forms.Label lbProxyAddress;
		private System.Windows.Forms.TextBox txtProxyAddress;
		private System.Windows.Forms.Label lbProxyPort;
		private System.Windows.Forms.NumericUpDown numProxyPort;
		private System.Windows.Forms.CheckBox chkBypassProxyOnLocal;
		private System.Windows.Forms.Label lbBypassList;
		private System.Windows.Forms.TextBox txtBypassList;
		private System.Windows.Forms.CheckBox chkCustomCredentials;
		private System.Windows.Forms.Label lbProxyUser;
		private System.Windows.Forms.TextBox txtProxyUser;
		private System.Windows.Forms.Label lbProxyPassword;
		private System.Windows.Forms.TextBox txtProxyPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public SettingsForm()
		{
			InitializeComponent();
			ReadSettings();
		}

		/// <summary>
		/// Runs once, after InitializeComponent has created every control; the proxy fields are
		/// filled whatever UseProxy holds, so they keep their values while the proxy is switched
		/// off.
		/// </summary>
		private void ReadSettings()
		{
			chkPreviewCode.Checked        = CodeXchangeSettings.PreviewCode;
			chkAutoLogin.Checked          = CodeXchangeSettings.AutoLogin;
			chkEncrypt.Checked            = CodeXchangeSettings.UserInformationEncrypted;
			chkUseProxy.Checked           = CodeXchangeSettings.UseProxy;
			chkUseIEProxySettings.Checked = CodeXchangeSettings.UseIEProxySettings;
			txtProxyAddress.Text          = CodeXchangeSettings.ProxyAddress;
			// NumericUpDown throws ArgumentOutOfRangeException for a value outside its range of 1
			// to 65535, so a saved port of 0 or above 65535 makes the constructor fail here.
			numProxyPort.Value            = CodeXchangeSettings.ProxyPort;
			chkBypassProxyOnLocal.Checked = CodeXchangeSettings.BypassProxyOnLocal;
			txtBypassList.Text            = CodeXchangeSettings.ProxyBypassList;
			chkCustomCredentials.Checked  = CodeXchangeSettings.ProxyCustomCredentials;
			txtProxyUser.Text             = CodeXchangeSettings.ProxyUser;
			txtProxyPassword.Text         = CodeXchangeSettings.ProxyPassword;
		}

		private void WriteSettings()
		{
			if (chkEncrypt.Checked != CodeXchangeSettings.UserInformationEncrypted)
			{
				// The saved login is read under the old choice and written again under the new
				// one, so it stays readable.
				string userName = CodeXchangeSettings.UserName;
				string password = CodeXchangeSettings.Password;
				CodeXchangeSettings.UserInformationEncrypted = chkEncrypt.Checked;
				// Null means nothing was saved, so nothing is written back for that value.
				if (userName != null) CodeXchangeSettings.UserName = userName;
				if (password != null) CodeXchangeSettings.Password = password;
			}
			CodeXchangeSettings.PreviewCode            = chkPreviewCode.Checked;
			CodeXchangeSettings.AutoLogin              = chkAutoLogin.Checked;
			CodeXchangeSettings.UseProxy               = chkUseProxy.Checked;
			CodeXchangeSettings.UseIEProxySettings     = chkUseIEProxySettings.Checked;
			CodeXchangeSettings.ProxyAddress           = txtProxyAddress.Text;
			// The cast is exact because the control holds only whole numbers from 1 to 65535.
			CodeXchangeSettings.ProxyPort              = (int)numProxyPort.Value;
			CodeXchangeSettings.BypassProxyOnLocal     = chkBypassProxyOnLocal.Checked;
			CodeXchangeSettings.ProxyBypassList        = txtBypassList.Text;
			CodeXchangeSettings.ProxyCustomCredentials = chkCustomCredentials.Checked;
			CodeXchangeSettings.ProxyUser              = txtProxyUser.Text;
			CodeXchangeSettings.ProxyPassword          = txtProxyPassword.Text;
		}

		/// <summary>
		/// Pressing Enter also lands here, since btnOK is the form's AcceptButton; Escape goes
		/// through btnCancel and writes nothing.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			WriteSettings();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// numProxyPort sits between BeginInit and EndInit, so its Minimum and Maximum are applied
		/// together when initialization ends.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlGeneral = new OptionSectionPanel();
			this.chkPreviewCode = new System.Windows.Forms.CheckBox();
			this.chkAutoLogin = new System.Windows.Forms.CheckBox();
			this.pnlSecurity = new OptionSectionPanel();
			this.chkEncrypt = new System.Windows.Forms.CheckBox();
			this.pnlProxy = new OptionSectionPanel();
			this.chkUseProxy = new System.Windows.Forms.CheckBox();
			this.chkUseIEProxySettings = new System.Windows.Forms.CheckBox();
			this.lbProxyAddress = new System.Windows.Forms.Label();
			this.txtProxyAddress = new System.Windows.Forms.TextBox();
			this.lbProxyPort = new System.Windows.Forms.Label();
			this.numProxyPort = new System.Windows.Forms.NumericUpDown();
			this.chkBypassProxyOnLocal = new System.Windows.Forms.CheckBox();
			this.lbBypassList = new System.Windows.Forms.Label();
			this.txtBypassList = new System.Windows.Forms.TextBox();
			this.chkCustomCredentials = new System.Windows.Forms.CheckBox();
			this.lbProxyUser = new System.Windows.Forms.Label();
			this.txtProxyUser = new System.Windows.Forms.TextBox();
			this.lbProxyPassword = new System.Windows.Forms.Label();
			this.txtProxyPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlGeneral
			// 
			this.pnlGeneral.Controls.Add(this.chkPreviewCode);
			this.pnlGeneral.Controls.Add(this.chkAutoLogin);
			this.pnlGeneral.Location = new System.Drawing.Point(8, 8);
			this.pnlGeneral.Size = new System.Drawing.Size(400, 68);
			this.pnlGeneral.Text = "General";
			this.chkPreviewCode.Location = new System.Drawing.Point(16, 20);
			this.chkPreviewCode.Size = new System.Drawing.Size(360, 20);
			this.chkPreviewCode.Text = "&Preview the code before downloading a snippet";
			this.chkAutoLogin.Location = new System.Drawing.Point(16, 42);
			this.chkAutoLogin.Size = new System.Drawing.Size(360, 20);
			this.chkAutoLogin.Text = "&Sign in automatically";
			// 
			// pnlSecurity
			// 
			this.pnlSecurity.Controls.Add(this.chkEncrypt);
			this.pnlSecurity.Location = new System.Drawing.Point(8, 80);
			this.pnlSecurity.Size = new System.Drawing.Size(400, 46);
			this.pnlSecurity.Text = "Security";
			this.chkEncrypt.Location = new System.Drawing.Point(16, 20);
			this.chkEncrypt.Size = new System.Drawing.Size(360, 20);
			this.chkEncrypt.Text = "&Encrypt my user information";
			// 
			// pnlProxy
			// 
			this.pnlProxy.Controls.Add(this.chkUseProxy);
			this.pnlProxy.Controls.Add(this.chkUseIEProxySettings);
			this.pnlProxy.Controls.Add(this.lbProxyAddress);
			this.pnlProxy.Controls.Add(this.txtProxyAddress);
			this.pnlProxy.Controls.Add(this.lbProxyPort);
			this.pnlProxy.Controls.Add(this.numProxyPort);
			this.pnlProxy.Controls.Add(this.chkBypassProxyOnLocal);
			this.pnlProxy.Controls.Add(this.lbBypassList);
			this.pnlProxy.Controls.Add(this.txtBypassList);
			this.pnlProxy.Controls.Add(this.chkCustomCredentials);
			this.pnlProxy.Controls.Add(this.lbProxyUser);
			this.pnlProxy.Controls.Add(this.txtProxyUser);
			this.pnlProxy.Controls.Add(this.lbProxyPassword);
			this.pnlProxy.Controls.Add(this.txtProxyPassword);
			this.pnlProxy.Location = new System.Drawing.Point(8, 130);
			this.pnlProxy.Size = new System.Drawing.Size(400, 228);
			this.pnlProxy.Text = "Proxy";
			this.chkUseProxy.Location = new System.Drawing.Point(16, 20);
			this.chkUseProxy.Size = new System.Drawing.Size(360, 20);
			this.chkUseProxy.Text = "&Use a proxy server";
			this.chkUseIEProxySettings.Location = new System.Drawing.Point(16, 42);
			this.chkUseIEProxySettings.Size = new System.Drawing.Size(360, 20);
			this.chkUseIEProxySettings.Text = "Use the system (&IE) proxy settings";
			this.lbProxyAddress.Location = new System.Drawing.Point(32, 70);
			this.lbProxyAddress.Size = new System.Drawing.Size(64, 16);
			this.lbProxyAddress.Text = "Address";
			this.txtProxyAddress.Location = new System.Drawing.Point(104, 66);
			this.txtProxyAddress.Size = new System.Drawing.Size(168, 21);
			this.lbProxyPort.Location = new System.Drawing.Point(280, 70);
			this.lbProxyPort.Size = new System.Drawing.Size(32, 16);
			this.lbProxyPort.Text = "Port";
			this.numProxyPort.Location = new System.Drawing.Point(316, 66);
			this.numProxyPort.Maximum = new decimal(65535);
			this.numProxyPort.Minimum = new decimal(1);
			this.numProxyPort.Size = new System.Drawing.Size(64, 21);
			this.chkBypassProxyOnLocal.Location = new System.Drawing.Point(32, 94);
			this.chkBypassProxyOnLocal.Size = new System.Drawing.Size(344, 20);
			this.chkBypassProxyOnLocal.Text = "&Bypass the proxy for local addresses";
			this.lbBypassList.Location = new System.Drawing.Point(32, 122);
			this.lbBypassList.Size = new System.Drawing.Size(64, 16);
			this.lbBypassList.Text = "Bypass";
			this.txtBypassList.Location = new System.Drawing.Point(104, 118);
			this.txtBypassList.Size = new System.Drawing.Size(276, 21);
			this.chkCustomCredentials.Location = new System.Drawing.Point(32, 146);
			this.chkCustomCredentials.Size = new System.Drawing.Size(344, 20);
			this.chkCustomCredentials.Text = "Log on to the proxy with these &credentials";
			this.lbProxyUser.Location = new System.Drawing.Point(48, 174);
			this.lbProxyUser.Size = new System.Drawing.Size(56, 16);
			this.lbProxyUser.Text = "User";
			this.txtProxyUser.Location = new System.Drawing.Point(104, 170);
			this.txtProxyUser.Size = new System.Drawing.Size(276, 21);
			this.lbProxyPassword.Location = new System.Drawing.Point(48, 202);
			this.lbProxyPassword.Size = new System.Drawing.Size(56, 16);
			this.lbProxyPassword.Text = "Password";
			this.txtProxyPassword.Location = new System.Drawing.Point(104, 198);
			this.txtProxyPassword.PasswordChar = '*';
			this.txtProxyPassword.Size = new System.Drawing.Size(276, 21);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(240, 368);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(328, 368);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.Text = "&Cancel";
			// 
			// SettingsForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(416, 400);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.pnlProxy);
			this.Controls.Add(this.pnlSecurity);
			this.Controls.Add(this.pnlGeneral);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CodeXchange Configuration";
			((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
