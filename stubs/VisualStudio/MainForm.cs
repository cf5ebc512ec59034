// Part of the Visual Studio stand-in (see README): the IDE's window. A Tools menu built from the
// package's command table, an editor with one document, a toolbox and the tool window.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualStudioStandIn
{
	public class MainForm : Form
	{
		private readonly TextBox m_Document = new TextBox();
		private readonly TreeView m_Toolbox = new TreeView();
		private readonly Panel m_ToolWindow = new Panel();
		private readonly ToolStripMenuItem m_Tools = new ToolStripMenuItem("&Tools");
		private readonly ToolStripMenuItem m_ReadOnly = new ToolStripMenuItem("&Read-only");
		public readonly VisualStudioHost Host;

		public MainForm(Type packageType)
		{
			Text = "Visual Studio (stand-in)";
			Size = new Size(1200, 760);
			m_Document.Multiline = true;
			m_Document.AcceptsTab = true;
			m_Document.ScrollBars = ScrollBars.Both;
			m_Document.Font = new Font(FontFamily.GenericMonospace, 9F);
			m_Document.Dock = DockStyle.Fill;
			m_Document.HideSelection = false;
			m_Toolbox.Dock = DockStyle.Left;
			m_Toolbox.Width = 200;
			m_Toolbox.ShowNodeToolTips = true;
			m_ToolWindow.Dock = DockStyle.Right;
			m_ToolWindow.Width = 700;
			m_ToolWindow.Visible = false;

			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("&File");
			file.DropDownItems.Add("&New document", null, (s, e) => OpenDocument(true));
			file.DropDownItems.Add("&Close document", null, (s, e) => OpenDocument(false));
			file.DropDownItems.Add(m_ReadOnly);
			file.DropDownItems.Add("E&xit", null, (s, e) => Close());
			m_ReadOnly.CheckOnClick = true;
			m_ReadOnly.CheckedChanged += (s, e) => { Host.DocumentReadOnly = m_ReadOnly.Checked; m_Document.ReadOnly = m_ReadOnly.Checked; };
			menu.Items.Add(file);
			menu.Items.Add(m_Tools);

			Controls.Add(m_Document);
			Controls.Add(new Splitter { Dock = DockStyle.Right });
			Controls.Add(m_ToolWindow);
			Controls.Add(m_Toolbox);
			Controls.Add(menu);
			MainMenuStrip = menu;

			Host = new VisualStudioHost(m_Document, m_Toolbox, m_ToolWindow, packageType);
			foreach (VisualStudioHost.Command command in Host.Commands)
			{
				VisualStudioHost.Command c = command;
				ToolStripMenuItem item = new ToolStripMenuItem(c.Text, null, (s, e) => Host.Exec(c));
				item.Tag = c;
				m_Tools.DropDownItems.Add(item);
			}
			m_Tools.DropDownOpening += Tools_DropDownOpening;
			OpenDocument(true);
		}

		private void Tools_DropDownOpening(object sender, EventArgs e)
		{
			foreach (ToolStripMenuItem item in m_Tools.DropDownItems)
			{
				bool enabled, visible;
				Host.QueryStatus((VisualStudioHost.Command)item.Tag, out enabled, out visible);
				item.Enabled = enabled;
				item.Visible = visible;
			}
		}

		/// <summary>
		/// Unlike Visual Studio, which can hold many documents, there is only one document here.
		/// Closing empties and disables the same TextBox, and opening gives it fresh text; both
		/// clear Read-only.
		/// </summary>
		private void OpenDocument(bool open)
		{
			Host.DocumentOpen = open;
			m_Document.Enabled = open;
			m_Document.Text = open ? "// Document1.cs\r\n" : string.Empty;
			m_ReadOnly.Checked = false;
		}
	}
}
