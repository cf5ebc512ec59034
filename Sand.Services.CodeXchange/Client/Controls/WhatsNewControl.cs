using System;
using System.Windows.Forms;
using Sand.Services.CodeXchange.API.Interfaces;

namespace Sand.Services.CodeXchange.Client.Controls
{
	/// <summary>
	/// The What's new pane: tells whether the client version the service announces is newer than
	/// the one running.
	/// </summary>
	public class WhatsNewControl : UserControl
	{
		private ExplorerGroup grpUpdates;
		private Label lbUpdates;
		private IConnectionProvider m_ConnectionProvider = null;
		private Version m_ClientVersion = null;

		public WhatsNewControl()
		{
			this.grpUpdates = new ExplorerGroup();
			this.lbUpdates = new Label();
			this.grpUpdates.Text = "Software updates";
			this.grpUpdates.Dock = DockStyle.Top;
			this.grpUpdates.Height = 72;
			this.lbUpdates.Dock = DockStyle.Fill;
			this.lbUpdates.Text = "Sign in to CodeXchange to check for a newer client.";
			this.grpUpdates.Controls.Add(this.lbUpdates);
			// Front-most is docked last, so the text fills what the title bar leaves.
			this.lbUpdates.BringToFront();
			this.Controls.Add(this.grpUpdates);
		}

		public IConnectionProvider ConnectionProvider
		{
			get { return m_ConnectionProvider; }
			set { m_ConnectionProvider = value; }
		}

		public Version ClientVersion
		{
			get { return m_ClientVersion; }
			set
			{
				m_ClientVersion = value;
				Version running = typeof(WhatsNewControl).Assembly.GetName().Version;
				if (value > running)
					lbUpdates.Text = string.Format("A new CodeXchange client, version {0}, is available. You are running version {1}.", value, running);
				else
					lbUpdates.Text = string.Format("Your CodeXchange client, version {0}, is up to date.", running);
			}
		}
	}
}
