/*
 * A dialog that lists a snippet's existing comments and lets the user write a new one with a
 * subject and body. The caller assigns Comments before showing it and, when ShowDialog returns
 * Yes, reads Subject and Comment; the form itself sends nothing. It opens in a read-only layout,
 * and the feedback link switches to the layout with the entry panel, with no way back. The Closing
 * handler blocks a Yes close while both fields are empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Sand.Services.CodeXchange.Client.CodeXchangeService;

namespace Sand.Services.CodeXchange.Client
{
	public class SnippetCommentsForm : System.Windows.Forms.Form
	{
		private Sand.Services.CodeXchange.Client.Controls.EtchedLine etchedLine1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.TextBox txtSubject;
		private Sand.Services.CodeXchange.Client.Controls.MessageListBox lbComments;
		private System.Windows.Forms.Label lbInfo;
		private System.Windows.Forms.Label lbComment;
		private System.Windows.Forms.Label lbQuestion;
		private System.Windows.Forms.Label lbSubject;
		private System.Windows.Forms.Panel pnlComment;
		private System.Windows.Forms.LinkLabel lnkFeedback;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public 		SnippetCommentsForm()
		{
			InitializeComponent();
			// Starts in the read-only view with the list enlarged and the entry panel hidden,
			// until the feedback link is clicked.
			SimpleInterface();
			// txtSubject is inside the panel that SimpleInterface just hid, so this call may not
			// give it focus.
			txtSubject.Focus();
		}

		/// <summary>
		/// Write-only; the array is handed to the list box, which draws the items itself.
		/// </summary>
		public Comment[] Comments
		{
			set 
			{
				lbComments.Comments = value;
			}
		}

		/// <summary>
		/// Subject and Comment return the raw text even when the dialog ended with No, so callers
		/// should check the DialogResult before using them.
		/// </summary>
		public string Subject
		{
			get {return txtSubject.Text;}
		}

		public string Comment
		{
			get {return txtComment.Text;}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SnippetCommentsForm));
			this.etchedLine1 = new Sand.Services.CodeXchange.Client.Controls.EtchedLine();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lbInfo = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.lbComment = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lbQuestion = new System.Windows.Forms.Label();
			this.lbSubject = new System.Windows.Forms.Label();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lbComments = new Sand.Services.CodeXchange.Client.Controls.MessageListBox();
			this.pnlComment = new System.Windows.Forms.Panel();
			this.lnkFeedback = new System.Windows.Forms.LinkLabel();
			this.pnlComment.SuspendLayout();
			this.SuspendLayout();
			// 
			// etchedLine1
			// 
			this.etchedLine1.BackColor = System.Drawing.Color.White;
			this.etchedLine1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.etchedLine1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.etchedLine1.Dock = System.Windows.Forms.DockStyle.Top;
			this.etchedLine1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.etchedLine1.Location = new System.Drawing.Point(0, 0);
			this.etchedLine1.Name = "etchedLine1";
			this.etchedLine1.Size = new System.Drawing.Size(594, 72);
			this.etchedLine1.TabIndex = 18;
			this.etchedLine1.Text = "etchedLine1";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(496, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(80, 68);
			this.pictureBox1.TabIndex = 23;
			this.pictureBox1.TabStop = false;
			// 
			// lbInfo
			// 
			this.lbInfo.BackColor = System.Drawing.Color.White;
			this.lbInfo.Location = new System.Drawing.Point(48, 32);
			this.lbInfo.Name = "lbInfo";
			this.lbInfo.Size = new System.Drawing.Size(464, 32);
			this.lbInfo.TabIndex = 22;
			this.lbInfo.Text = "Was this code helpful , do you have a better aproach ? give us your feedback or ask" +
				" a question to the code author";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.White;
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(24, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(344, 16);
			this.label7.TabIndex = 21;
			this.label7.Text = "Code Snippet Feedback";
			// 
			// txtComment
			// 
			this.txtComment.AcceptsReturn = true;
			this.txtComment.Location = new System.Drawing.Point(8, 64);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtComment.Size = new System.Drawing.Size(560, 72);
			this.txtComment.TabIndex = 1;
			this.txtComment.Text = "";
			// 
			// lbComment
			// 
			this.lbComment.Location = new System.Drawing.Point(8, 48);
			this.lbComment.Name = "lbComment";
			this.lbComment.Size = new System.Drawing.Size(100, 16);
			this.lbComment.TabIndex = 25;
			this.lbComment.Text = "Comment";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnOk.Location = new System.Drawing.Point(392, 184);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 23);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "&Yes";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnCancel.Location = new System.Drawing.Point(488, 184);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&No";
			// 
			// lbQuestion
			// 
			this.lbQuestion.Location = new System.Drawing.Point(232, 152);
			this.lbQuestion.Name = "lbQuestion";
			this.lbQuestion.Size = new System.Drawing.Size(336, 23);
			this.lbQuestion.TabIndex = 28;
			this.lbQuestion.Text = "Do you want to publish your comment?";
			this.lbQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbSubject
			// 
			this.lbSubject.Location = new System.Drawing.Point(8, 8);
			this.lbSubject.Name = "lbSubject";
			this.lbSubject.Size = new System.Drawing.Size(100, 16);
			this.lbSubject.TabIndex = 29;
			this.lbSubject.Text = "Subject";
			// 
			// txtSubject
			// 
			this.txtSubject.Location = new System.Drawing.Point(8, 24);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(288, 21);
			this.txtSubject.TabIndex = 0;
			this.txtSubject.Text = "";
			// 
			// lbComments
			// 
			this.lbComments.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lbComments.Location = new System.Drawing.Point(16, 88);
			this.lbComments.Name = "lbComments";
			this.lbComments.Size = new System.Drawing.Size(560, 248);
			this.lbComments.TabIndex = 4;
			this.lbComments.DoubleClick += new System.EventHandler(this.lbComments_DoubleClick);
			// 
			// pnlComment
			// 
			this.pnlComment.Controls.Add(this.btnCancel);
			this.pnlComment.Controls.Add(this.lbQuestion);
			this.pnlComment.Controls.Add(this.lbSubject);
			this.pnlComment.Controls.Add(this.txtComment);
			this.pnlComment.Controls.Add(this.btnOk);
			this.pnlComment.Controls.Add(this.txtSubject);
			this.pnlComment.Controls.Add(this.lbComment);
			this.pnlComment.Location = new System.Drawing.Point(8, 344);
			this.pnlComment.Name = "pnlComment";
			this.pnlComment.Size = new System.Drawing.Size(576, 208);
			this.pnlComment.TabIndex = 30;
			// 
			// lnkFeedback
			// 
			this.lnkFeedback.Location = new System.Drawing.Point(16, 560);
			this.lnkFeedback.Name = "lnkFeedback";
			this.lnkFeedback.Size = new System.Drawing.Size(120, 16);
			this.lnkFeedback.TabIndex = 31;
			this.lnkFeedback.TabStop = true;
			this.lnkFeedback.Text = "Leave my feedback";
			this.lnkFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFeedback_LinkClicked);
			// 
			// SnippetCommentsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(594, 584);
			this.Controls.Add(this.lnkFeedback);
			this.Controls.Add(this.pnlComment);
			this.Controls.Add(this.lbComments);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lbInfo);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.etchedLine1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SnippetCommentsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Code Snippet Comments";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SnippetCommentsForm_Closing);
			this.pnlComment.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void lbComments_DoubleClick(object sender, System.EventArgs e)
		{
			// Index 0 is the list's header row, not a comment, so it is excluded as well as -1;
			// the first comment is at index 1.
			if (lbComments.SelectedIndex > 0)
			{
				// The as-cast gives null for items that are not Comment objects, and the check
				// below skips them.
				Comment comment = lbComments.SelectedItem as Comment;

				if (comment != null)
				{
					MessageBox.Show(comment.Text, 
						string.Format("Comment from user {0} ",comment.AuthorFriendlyName),
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// The list starts at 88, and 88 + 464 = 552, the same bottom edge as the hidden panel (344
		/// + 208).
		/// </summary>
		private void SimpleInterface()
		{
			// 464 fills the space freed by the hidden panel; ComplexInterface restores the
			// designer height of 248.
			lbComments.Height = 464;
			pnlComment.Visible =	false;
			lnkFeedback.Visible =	true;
		}

		/// <summary>
		/// 88 + 248 = 336 leaves an 8-pixel gap above the panel at 344.
		/// </summary>
		private void ComplexInterface()
		{
			lbComments.Height = 248;
			pnlComment.Visible =	true;
			lnkFeedback.Visible =	false;
		}

		/// <summary>
		/// The link hides itself here, so the switch happens only once.
		/// </summary>
		private void lnkFeedback_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ComplexInterface();
		}

		private void SnippetCommentsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only the Yes button triggers validation, so No or the close box always closes the
			// form.
			if (this.DialogResult == DialogResult.Yes )
			{
				// Validate that there's either a subject or a comment
				if (txtComment.Text.Length == 0 && txtSubject.Text.Length == 0)
				{
					// The check is on Length only, so a subject made of a single space counts as
					// filled and passes.
					MessageBox.Show("Please complete at least the subject or the comment prior to publishing.", 
									"CodeXchange Addin",
								    MessageBoxButtons.OK, 
									MessageBoxIcon.Exclamation);
					// Cancelling keeps the dialog open with the user's text intact for them to
					// finish.
					e.Cancel = true;
                    return;
				}
			}
		}
	}
}
