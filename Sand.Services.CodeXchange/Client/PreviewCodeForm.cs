/*
 * Shows the given code in a read-only box and ends with Yes or No as the dialog result, taken from
 * the two buttons; Enter answers Yes and Escape answers No.
 */
using System;
using System.Windows.Forms;

namespace Sand.Services.CodeXchange.Client
{
	/// <summary>
	/// Shows a snippet's code read-only; Yes inserts it, No does not.
	/// </summary>
	public class PreviewCodeForm : System.Windows.Forms.Form
	{
		private Sand.Services.CodeXchange.Client.Controls.SourceCodeTextBox txtCode;
		private System.Windows.Forms.Label lbQuestion;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;

		public PreviewCodeForm(string code)
		{
			InitializeComponent();
			txtCode.Text = code;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtCode = new Sand.Services.CodeXchange.Client.Controls.SourceCodeTextBox();
			this.lbQuestion = new System.Windows.Forms.Label();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtCode
			// 
			this.txtCode.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtCode.Location = new System.Drawing.Point(8, 8);
			this.txtCode.Name = "txtCode";
			this.txtCode.ReadOnly = true;
			this.txtCode.Size = new System.Drawing.Size(560, 328);
			this.txtCode.TabIndex = 0;
			// 
			// lbQuestion
			// 
			this.lbQuestion.Location = new System.Drawing.Point(8, 348);
			this.lbQuestion.Name = "lbQuestion";
			this.lbQuestion.Size = new System.Drawing.Size(360, 16);
			this.lbQuestion.Text = "Do you want to insert this snippet into the active document?";
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Location = new System.Drawing.Point(400, 344);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(80, 23);
			this.btnYes.TabIndex = 1;
			this.btnYes.Text = "&Yes";
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Location = new System.Drawing.Point(488, 344);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(80, 23);
			this.btnNo.TabIndex = 2;
			this.btnNo.Text = "&No";
			// 
			// PreviewCodeForm
			// 
			this.AcceptButton = this.btnYes;
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(576, 376);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.lbQuestion);
			this.Controls.Add(this.txtCode);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PreviewCodeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Snippet Preview";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
