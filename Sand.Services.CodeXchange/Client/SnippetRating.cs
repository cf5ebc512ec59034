/*
 * Shows a fixed-size rating dialog with five radio buttons from 1 (Poor) to 5 (Good). The Vote
 * button's DialogResult of OK closes the form when it is shown with ShowDialog, after which the
 * caller reads the choice through GetVote.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sand.Services.CodeXchange.Client
{
	/// <summary>
	/// Dialog that lets the user rate a snippet.
	/// </summary>
	public class SnippetRating : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnVote;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton rbVote1;
		private System.Windows.Forms.RadioButton rbVote2;
		private System.Windows.Forms.RadioButton rbVote3;
		private System.Windows.Forms.RadioButton rbVote4;
		private System.Windows.Forms.RadioButton rbVote5;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates an instance for SnippetRating that sets up all the local member variables.
		/// </summary>
		public SnippetRating()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Returns the user vote for the new snippet rating.
		/// </summary>
		public int GetVote()
		{
			// Returns the number of the checked button. rbVote3 starts checked, so an untouched
			// dialog yields 3, and -1 is returned only when no button is checked.
			if ( rbVote1.Checked )
				return 1;
			else if ( rbVote2.Checked )
				return 2;
			else if ( rbVote3.Checked )
				return 3;
			else if ( rbVote4.Checked )
				return 4;
			else if ( rbVote5.Checked )
				return 5;
			else
				return -1;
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
		/// The radio buttons sit in a row 24 pixels apart, between the Poor and Good labels.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnVote = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.rbVote1 = new System.Windows.Forms.RadioButton();
			this.rbVote2 = new System.Windows.Forms.RadioButton();
			this.rbVote3 = new System.Windows.Forms.RadioButton();
			this.rbVote4 = new System.Windows.Forms.RadioButton();
			this.rbVote5 = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// btnVote
			// 
			this.btnVote.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnVote.Location = new System.Drawing.Point(80, 80);
			this.btnVote.Name = "btnVote";
			this.btnVote.Size = new System.Drawing.Size(96, 23);
			this.btnVote.TabIndex = 0;
			this.btnVote.Text = "Vote !";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Poor";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(208, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Good";
			// 
			// rbVote1
			// 
			this.rbVote1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.rbVote1.Location = new System.Drawing.Point(72, 24);
			this.rbVote1.Name = "rbVote1";
			this.rbVote1.Size = new System.Drawing.Size(16, 48);
			this.rbVote1.TabIndex = 3;
			this.rbVote1.Text = "1";
			// 
			// rbVote2
			// 
			this.rbVote2.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.rbVote2.Location = new System.Drawing.Point(96, 24);
			this.rbVote2.Name = "rbVote2";
			this.rbVote2.Size = new System.Drawing.Size(16, 48);
			this.rbVote2.TabIndex = 4;
			this.rbVote2.Text = "2";
			// 
			// rbVote3
			// 
			this.rbVote3.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.rbVote3.Checked = true;
			this.rbVote3.Location = new System.Drawing.Point(120, 24);
			this.rbVote3.Name = "rbVote3";
			this.rbVote3.Size = new System.Drawing.Size(16, 48);
			this.rbVote3.TabIndex = 5;
			this.rbVote3.TabStop = true;
			this.rbVote3.Text = "3";
			// 
			// rbVote4
			// 
			this.rbVote4.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.rbVote4.Location = new System.Drawing.Point(144, 24);
			this.rbVote4.Name = "rbVote4";
			this.rbVote4.Size = new System.Drawing.Size(16, 48);
			this.rbVote4.TabIndex = 6;
			this.rbVote4.Text = "4";
			// 
			// rbVote5
			// 
			this.rbVote5.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.rbVote5.Location = new System.Drawing.Point(168, 24);
			this.rbVote5.Name = "rbVote5";
			this.rbVote5.Size = new System.Drawing.Size(16, 48);
			this.rbVote5.TabIndex = 7;
			this.rbVote5.Text = "5";
			// 
			// SnippetRating
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(256, 119);
			this.Controls.Add(this.rbVote5);
			this.Controls.Add(this.rbVote4);
			this.Controls.Add(this.rbVote3);
			this.Controls.Add(this.rbVote2);
			this.Controls.Add(this.rbVote1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnVote);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SnippetRating";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Snippet Rating";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
