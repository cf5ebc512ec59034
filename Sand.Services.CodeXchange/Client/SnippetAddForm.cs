/*
 * A dialog that edits a snippet's fields through properties that read and write its controls
 * directly, so a caller sets them before ShowDialog and reads them afterwards. The constructor
 * fills the three combos from the ServiceInfo only after InitializeComponent, because the combos
 * do not exist before that call. OK and Cancel close the form through their DialogResult. Escape
 * maps to Cancel, but no AcceptButton is set, so Enter does not submit the form.
 */
using System;
using System.Windows.Forms;

using Sand.Services.CodeXchange.Client.CodeXchangeService;

namespace Sand.Services.CodeXchange.Client
{
	/// <summary>
	/// Asks for a snippet's details before it is published or updated. The combos are bound to
	/// the languages and platforms that the service announced at sign-in.
	/// </summary>
	public class SnippetAddForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbLanguage;
		private Sand.Services.CodeXchange.Client.Controls.LanguageCombo cboLanguage;
		private System.Windows.Forms.Label lbPlatform;
		private Sand.Services.CodeXchange.Client.Controls.PlatformCombo cboPlatform;
		private System.Windows.Forms.Label lbCulture;
		private Sand.Services.CodeXchange.Client.Controls.CultureCombo cboCulture;
		private System.Windows.Forms.Label lbSummary;
		private System.Windows.Forms.TextBox txtSummary;
		private System.Windows.Forms.Label lbCode;
		private Sand.Services.CodeXchange.Client.Controls.SourceCodeTextBox txtCode;
		private System.Windows.Forms.CheckBox chkPrivate;
		private System.Windows.Forms.CheckBox chkHasComments;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public SnippetAddForm(ServiceInfo serviceInfo)
		{
			InitializeComponent();
			cboLanguage.SetServiceInfo(serviceInfo);
			cboPlatform.SetServiceInfo(serviceInfo);
			cboCulture.SetServiceInfo(serviceInfo);
		}

		public Guid LanguageID
		{
			get { return cboLanguage.LanguageID; }
			set { cboLanguage.LanguageID = value; }
		}

		/// <summary>
		/// The snippet's category is the platform it is written for.
		/// </summary>
		public Guid CategoryID
		{
			get { return cboPlatform.PlatformID; }
			set { cboPlatform.PlatformID = value; }
		}

		public string Summary
		{
			get { return txtSummary.Text; }
			set { txtSummary.Text = value; }
		}

		/// <summary>
		/// Summary and SourceCode come back exactly as typed, empty text included, with no checking
		/// on this form.
		/// </summary>
		public string SourceCode
		{
			get { return txtCode.Text; }
			set { txtCode.Text = value; }
		}

		public string Culture
		{
			get { return cboCulture.Culture; }
			set { cboCulture.Culture = value; }
		}

		public bool IsPrivate
		{
			get { return chkPrivate.Checked; }
			set { chkPrivate.Checked = value; }
		}

		public bool HasComments
		{
			get { return chkHasComments.Checked; }
			set { chkHasComments.Checked = value; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// txtCode accepts Return and Tab, so Tab inserts a tab instead of moving focus and
		/// multi-line code with indentation can be typed.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbLanguage = new System.Windows.Forms.Label();
			this.cboLanguage = new Sand.Services.CodeXchange.Client.Controls.LanguageCombo();
			this.lbPlatform = new System.Windows.Forms.Label();
			this.cboPlatform = new Sand.Services.CodeXchange.Client.Controls.PlatformCombo();
			this.lbCulture = new System.Windows.Forms.Label();
			this.cboCulture = new Sand.Services.CodeXchange.Client.Controls.CultureCombo();
			this.lbSummary = new System.Windows.Forms.Label();
			this.txtSummary = new System.Windows.Forms.TextBox();
			this.lbCode = new System.Windows.Forms.Label();
			this.txtCode = new Sand.Services.CodeXchange.Client.Controls.SourceCodeTextBox();
			this.chkPrivate = new System.Windows.Forms.CheckBox();
			this.chkHasComments = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbLanguage
			// 
			this.lbLanguage.Location = new System.Drawing.Point(8, 12);
			this.lbLanguage.Name = "lbLanguage";
			this.lbLanguage.Size = new System.Drawing.Size(72, 16);
			this.lbLanguage.Text = "Language";
			// 
			// cboLanguage
			// 
			this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLanguage.Location = new System.Drawing.Point(88, 8);
			this.cboLanguage.Name = "cboLanguage";
			this.cboLanguage.Size = new System.Drawing.Size(176, 21);
			this.cboLanguage.TabIndex = 0;
			// 
			// lbPlatform
			// 
			this.lbPlatform.Location = new System.Drawing.Point(280, 12);
			this.lbPlatform.Name = "lbPlatform";
			this.lbPlatform.Size = new System.Drawing.Size(64, 16);
			this.lbPlatform.Text = "Platform";
			// 
			// cboPlatform
			// 
			this.cboPlatform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPlatform.Location = new System.Drawing.Point(352, 8);
			this.cboPlatform.Name = "cboPlatform";
			this.cboPlatform.Size = new System.Drawing.Size(216, 21);
			this.cboPlatform.TabIndex = 1;
			// 
			// lbCulture
			// 
			this.lbCulture.Location = new System.Drawing.Point(8, 44);
			this.lbCulture.Name = "lbCulture";
			this.lbCulture.Size = new System.Drawing.Size(72, 16);
			this.lbCulture.Text = "Culture";
			// 
			// cboCulture
			// 
			this.cboCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCulture.Location = new System.Drawing.Point(88, 40);
			this.cboCulture.Name = "cboCulture";
			this.cboCulture.Size = new System.Drawing.Size(176, 21);
			this.cboCulture.TabIndex = 2;
			// 
			// lbSummary
			// 
			this.lbSummary.Location = new System.Drawing.Point(8, 76);
			this.lbSummary.Name = "lbSummary";
			this.lbSummary.Size = new System.Drawing.Size(72, 16);
			this.lbSummary.Text = "Summary";
			// 
			// txtSummary
			// 
			this.txtSummary.Location = new System.Drawing.Point(88, 72);
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.Size = new System.Drawing.Size(480, 21);
			this.txtSummary.TabIndex = 3;
			// 
			// lbCode
			// 
			this.lbCode.Location = new System.Drawing.Point(8, 104);
			this.lbCode.Name = "lbCode";
			this.lbCode.Size = new System.Drawing.Size(72, 16);
			this.lbCode.Text = "Code";
			// 
			// txtCode
			// 
			this.txtCode.AcceptsReturn = true;
			this.txtCode.AcceptsTab = true;
			this.txtCode.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtCode.Location = new System.Drawing.Point(8, 120);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(560, 240);
			this.txtCode.TabIndex = 4;
			// 
			// chkPrivate
			// 
			this.chkPrivate.Location = new System.Drawing.Point(8, 368);
			this.chkPrivate.Name = "chkPrivate";
			this.chkPrivate.Size = new System.Drawing.Size(160, 17);
			this.chkPrivate.TabIndex = 5;
			this.chkPrivate.Text = "&Private snippet";
			// 
			// chkHasComments
			// 
			this.chkHasComments.Location = new System.Drawing.Point(176, 368);
			this.chkHasComments.Name = "chkHasComments";
			this.chkHasComments.Size = new System.Drawing.Size(176, 17);
			this.chkHasComments.TabIndex = 6;
			this.chkHasComments.Text = "The code &has comments";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(400, 396);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "&OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(488, 396);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "&Cancel";
			// 
			// SnippetAddForm
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(576, 428);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chkHasComments);
			this.Controls.Add(this.chkPrivate);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.lbCode);
			this.Controls.Add(this.txtSummary);
			this.Controls.Add(this.lbSummary);
			this.Controls.Add(this.cboCulture);
			this.Controls.Add(this.lbCulture);
			this.Controls.Add(this.cboPlatform);
			this.Controls.Add(this.lbPlatform);
			this.Controls.Add(this.cboLanguage);
			this.Controls.Add(this.lbLanguage);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SnippetAddForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CodeXchange Snippet";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
