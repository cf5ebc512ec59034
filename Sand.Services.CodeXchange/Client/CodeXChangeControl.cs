/*
 * Runs a tool pane that talks to a snippet web service through CodeXchangeService: it shows
 * service statistics and the user's own snippets, and it searches, downloads, previews, rates,
 * comments on, adds, edits and removes snippets. The constructor docks three panels and shows the
 * My Snippets one, and connects at once when AutoLogin is set. Connecting sets a status message
 * and calls Login; the OnConnect handler then checks the result, fills the stats, the client
 * version and the user's list, and raises OnConnected. UpdateUIControlStatus recomputes every
 * button's enabled state from the service's IsConnected flag and the two list selections, and it
 * runs after most actions, including each SetStatus. Clicking a caption pane goes through
 * ActionPanel_OnClick, which shows exactly one of the three panels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sand.Services.CodeXchange.Client.CodeXchangeService;

namespace Sand.Services.CodeXchange.Client
{
	/// <summary>
	/// Tool pane for sharing, searching and downloading code snippets.
	/// </summary>
	public partial class CodeXChangeControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Created in InitializeComponent with both providers null; they are assigned only in
		/// CodeXchangeService_OnRequestProviders.
		/// </summary>
		private Sand.Services.CodeXchange.API.CodeXchangeServiceLayer CodeXchangeService;
		private System.Windows.Forms.ToolTip ToolTip;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnConnection;
		private System.Windows.Forms.Label lbStatus;
		private Sand.Services.CodeXchange.Client.Controls.SnippetListView lvMySnippets;
		private System.Windows.Forms.GroupBox gbServiceStatus;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbSnippets;
		private System.Windows.Forms.Label lbUsers;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnConfiguration;
		private System.Windows.Forms.Button btnAddSnippet;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnComment;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.Button btnRate;
		private System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Label lbSearch;
		private Sand.Services.CodeXchange.Client.Controls.SnippetListView lvSnippets;
		private Sand.Services.CodeXchange.Client.Controls.PaneCaption pnCaption;
		private System.Windows.Forms.Panel pnlFrontPage;
		private System.Windows.Forms.Panel pnlSearch;
		private Sand.Services.CodeXchange.Client.Controls.PaneCaption paneSearch;
		private Sand.Services.CodeXchange.Client.Controls.PaneCaption paneMySnippets;
		private Sand.Services.CodeXchange.Client.Controls.PaneCaption paneNewContent;
		private System.Windows.Forms.Panel pnlWhatsNew;
		private Sand.Services.CodeXchange.Client.Controls.WhatsNewControl whatsNewControl;
		private System.Windows.Forms.ContextMenu cmMySnippets;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;

		/// <summary>
		/// Raised with the chosen snippet just before CodeXchangeService.GetSnippet is called, and
		/// only if the user did not decline a preview.
		/// </summary>
		public event CodeXchangeDownloadSnippetEventHandler SnippetDownload;
		/// <summary>
		/// Raised only on the success path of CodeXchangeService_OnConnect; OnDisconnected is
		/// raised only from Disconnect.
		/// </summary>
		public event EventHandler OnConnected;
		public event EventHandler OnDisconnected;

		public CodeXChangeControl()
		{
			InitializeComponent();
			// The three panels are laid out at fixed design-time positions and only docked to Fill
			// here. This must happen before SwitchToMySnippets, which shows exactly one of them.
			pnlSearch.Dock = DockStyle.Fill;
			pnlFrontPage.Dock = DockStyle.Fill;
			pnlWhatsNew.Dock = DockStyle.Fill;
			SwitchToMySnippets();
			// Connect only starts a login, so the call below refreshes the buttons again whatever
			// state the login left behind.
			if(CodeXchangeSettings.AutoLogin)
			{
				Connect();
			}
			UpdateUIControlStatus();
		}


		/// <summary>
		/// Refreshes the buttons for the current state, then starts a login through
		/// RefreshInformation; success or failure shows up in the OnConnect handler.
		/// </summary>
		public void Connect()
		{
			UpdateUIControlStatus();
			RefreshInformation();
		}

		/// <summary>
		/// After Logout, UpdateUIControlStatus takes its not-connected branch, which empties both
		/// lists and resets the counters to "0" before OnDisconnected is raised.
		/// </summary>
		public void Disconnect()
		{
			CodeXchangeService.Logout();
			UpdateUIControlStatus();
			FireOnDisconnected();
		}

		#region CodeXchange Client methods

		/// <summary>
		/// Shared by Connect, the Refresh button and the service's refresh request, so every
		/// refresh is a fresh Login rather than a partial reload.
		/// </summary>
		private void RefreshInformation()
		{
			SetStatus("Connecting to server");
			CodeXchangeService.Login();
		}

		/// <summary>
		/// Runs when the service asks for providers. The what's-new control gets its own
		/// CustomConnectionProvider instance, not the one given to the service.
		/// </summary>
		private void CodeXchangeService_OnRequestProviders(object sender, EventArgs e)
		{
			this.CodeXchangeService.ConnectionProvider = new CustomConnectionProvider();
			this.CodeXchangeService.SecurityProvider = new CustomSecurityProvider();
			whatsNewControl.ConnectionProvider = new CustomConnectionProvider();
		}


		private void CodeXchangeService_OnConnect(object sender, EventArgs e)
		{
			// Both conditions are needed: ShowStats and ShowSoftwareUpdates dereference
			// ServiceInfo, so a null ServiceInfo must never reach them. The status goes through
			// two steps and ends on "Connected!".
			if( Interop.HasInternetConnection && (CodeXchangeService.ServiceInfo!=null) )
			{
				SetStatus("Connected!");
				ShowStats();
				ShowSoftwareUpdates();
				SetStatus("Downloading 'my contributed' snippets");
				BindUserContributedSnippets();
				SetStatus("Connected!");
				FireOnConnected();
			}
			else
			{
				SetStatus("Connection could not be established.");
			}
		}

		private void ShowStats()
		{
			// The custom format "0,0" groups thousands and pads to at least two digits, so under
			// an en-US culture 1234567 shows as "1,234,567" and 5 as "05".
			lbSnippets.Text = string.Format("{0:0,0}", CodeXchangeService.ServiceInfo.Stats.SnippetsCount);
			lbUsers.Text    = string.Format("{0:0,0}", CodeXchangeService.ServiceInfo.Stats.UsersCount);
		}

		private void ShowSoftwareUpdates()
		{
			whatsNewControl.ClientVersion = new System.Version(CodeXchangeService.ServiceInfo.ClientVersion);
		}

		/// <summary>
		/// Holds the last successful GetMySnippets result. It is null until the first bind and
		/// keeps its old value when the call throws.
		/// </summary>
		private Snippet[] m_MySnippetsCache = null;

		private void BindUserContributedSnippets()
		{
			try
			{
				// The cache is assigned before the list is touched, so a NotConnectedException
				// leaves both the cache and the visible list unchanged. BeginUpdate and EndUpdate
				// batch the redraw while the list is refilled.
				m_MySnippetsCache   = CodeXchangeService.GetMySnippets();
				lvMySnippets.Items.Clear();
				lvMySnippets.BeginUpdate();
				lvMySnippets.Snippets = m_MySnippetsCache;
				lvMySnippets.EndUpdate();
			}
			catch(API.NotConnectedException)
			{
				System.Windows.Forms.MessageBox.Show("The connection with the web service is not available , please login again", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Returns the cached array as it stands, with no service call; it is null if no bind has
		/// succeeded yet.
		/// </summary>
		public Snippet[] UserContributedSnippets
		{
			get
			{
				return m_MySnippetsCache;
			}
		}

		#endregion CodeXchange Client methods

		#region Public Methods

		/// <summary>
		/// Reuses the caption click handler by passing the pane itself as sender, so the panel
		/// switch matches a real click on it.
		/// </summary>
		public void SwitchToSearchMode()
		{
			ActionPanel_OnClick(paneSearch, EventArgs.Empty);
			txtSearch.Focus();
		}

		public void SwitchToMySnippets()
		{
			ActionPanel_OnClick(paneMySnippets, EventArgs.Empty);
			btnAddSnippet.Focus();
		}

		public void ShowSettings()
		{
			using(SettingsForm frmSettings = new SettingsForm() )
			{
				frmSettings.ShowDialog();
			}
		}

		public void AddCodeSnippet()
		{
			AddCodeSnippet(string.Empty);
		}
		
		/// <summary>
		/// The form is prefilled with the given source and built from the current ServiceInfo.
		/// Nothing is published unless it closes with OK. The My Snippets list is not rebound here,
		/// so it stays as it was until the next refresh.
		/// </summary>
		public void AddCodeSnippet(string snippetString)
		{
			using(SnippetAddForm frmAddSnippet = new SnippetAddForm(CodeXchangeService.ServiceInfo))
			{
				frmAddSnippet.StartPosition = FormStartPosition.CenterScreen;			
				frmAddSnippet.SourceCode    = snippetString;
				if( frmAddSnippet.ShowDialog() == DialogResult.OK )
				{
					try
					{
						CodeXchangeService.PublishSnippet(frmAddSnippet.LanguageID, frmAddSnippet.CategoryID, frmAddSnippet.Summary, frmAddSnippet.SourceCode, frmAddSnippet.Culture, frmAddSnippet.IsPrivate, frmAddSnippet.HasComments);	
						System.Windows.Forms.MessageBox.Show("Your snippet has been succesfully added to the repository", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch(API.NotConnectedException)
					{
						System.Windows.Forms.MessageBox.Show("The connection with the web service is not available , please login again", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
		}

		#endregion Public Methods

		#region Internal Eventhandlers

		private void btnAddSnippet_Click(object sender, EventArgs e)
		{
			AddCodeSnippet();
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			RefreshInformation();
		}

		private void btnConfiguration_Click(object sender, EventArgs e)
		{
			ShowSettings();
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			DoSearch();
		}

		/// <summary>
		/// A double-click downloads the user's own snippet, showing a preview first when the
		/// PreviewCode setting is on.
		/// </summary>
		private void lvMySnippets_DoubleClick(object sender, EventArgs e)
		{
			if(lvMySnippets.SelectedItems.Count>0)
			{
				Controls.SnippetListViewItem item = lvMySnippets.SelectedItems[0] as Controls.SnippetListViewItem;					
				DownloadSnippet(item.Snippet,CodeXchangeSettings.PreviewCode);
			}
		}

		private void lvMySnippets_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			UpdateUIControlStatus();
		}

		private void lvMySnippets_Click(object sender, EventArgs e)
		{
			UpdateUIControlStatus();
		}



		private void btnDownload_Click(object sender, EventArgs e)
		{
			if(lvSnippets.SelectedItems.Count>0)
			{
				Controls.SnippetListViewItem item = lvSnippets.SelectedItems[0] as Controls.SnippetListViewItem;					
				DownloadSnippet(item.Snippet,CodeXchangeSettings.PreviewCode);
			}
		}

		/// <summary>
		/// With preview on, the download goes ahead only if PreviewSnippet returns true. Otherwise
		/// nothing happens: no event and no service call. The value returned by GetSnippet is not
		/// used here.
		/// </summary>
		private void DownloadSnippet(Snippet snippet,bool preview)
		{
			bool download = true;
			if(preview)
			{
				download = PreviewSnippet(snippet);
			}
			if(download)
			{
				if(SnippetDownload!=null) SnippetDownload(this, new CodeXchangeSnippetEventArgs(snippet));
				CodeXchangeService.GetSnippet(snippet.ID);
			}
		}


		/// <summary>
		/// Only DialogResult.Yes counts as consent. No, Cancel or closing the window all cancel the
		/// download.
		/// </summary>
		private bool PreviewSnippet(Snippet snippet)
		{
			using(PreviewCodeForm frmPreview = new PreviewCodeForm(snippet.Code)) 
			{
				return (frmPreview.ShowDialog()==DialogResult.Yes);
			}

		}

		/// <summary>
		/// Only NotConnectedException is handled. A cancelled rating dialog casts no vote and shows
		/// no message.
		/// </summary>
		private void btnRate_Click(object sender, EventArgs e)
		{
			if(lvSnippets.SelectedItems.Count>0)
			{
				Controls.SnippetListViewItem item = lvSnippets.SelectedItems[0] as Controls.SnippetListViewItem;							
				try
				{
					using(SnippetRating frmRating = new SnippetRating(  ) )
					{
						if(frmRating.ShowDialog() == DialogResult.OK) 
						{
							CodeXchangeService.RateSnippet(item.Snippet.ID, frmRating.GetVote());
							System.Windows.Forms.MessageBox.Show("Your vote has been cast. Thanks !", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}
				catch(API.NotConnectedException)
				{
					System.Windows.Forms.MessageBox.Show("The connection with the web service is not available , please login again", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// Enter searches only when there is text. The Search button then follows the text length
		/// on each key release, without checking the connection, until UpdateUIControlStatus runs
		/// again.
		/// </summary>
		private void txtSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return && txtSearch.Text.Length>0) 
			{
				DoSearch();				
			}
			btnSearch.Enabled = txtSearch.Text.Length>0;
		}

		private void lvSnippets_Click(object sender, EventArgs e)
		{
			UpdateUIControlStatus();
		}

		private void lvSnippets_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			UpdateUIControlStatus();
		}

		/// <summary>
		/// The toggle goes by the service's own IsConnected flag, not by this control's IsConnected
		/// property.
		/// </summary>
		private void btnConnection_Click(object sender, EventArgs e)
		{
			if(CodeXchangeService.IsConnected)
				Disconnect();
			else
				Connect();
		}


		/// <summary>
		/// Forces a preview no matter what the PreviewCode setting says, so the snippet is
		/// downloaded only if the user answers Yes.
		/// </summary>
		private void btnPreview_Click(object sender, EventArgs e)
		{
			if(lvSnippets.SelectedItems.Count>0)
			{
				Controls.SnippetListViewItem item = lvSnippets.SelectedItems[0] as Controls.SnippetListViewItem;					
				DownloadSnippet(item.Snippet,true);
			}
		}


		private void btnShowMySnippetComments_Click(object sender, EventArgs e)
		{
			if(lvMySnippets.SelectedItems.Count>0)
			{
				Controls.SnippetListViewItem item = lvMySnippets.SelectedItems[0] as Controls.SnippetListViewItem;					
				ShowSnippetComments(item.Snippet.ID);
			}
		}



		/// <summary>
		/// The form is prefilled from the selected snippet, and the update keeps the snippet's ID.
		/// Cancelling sends nothing, and the list is not rebound afterwards.
		/// </summary>
		private void btnEditMySnippet_Click(object sender, EventArgs e)
		{
			if(lvMySnippets.SelectedItems.Count>0)
			{
				Controls.SnippetListViewItem item = lvMySnippets.SelectedItems[0] as Controls.SnippetListViewItem;					
				using(SnippetAddForm frmEditSnippet = new SnippetAddForm(CodeXchangeService.ServiceInfo))
				{
					frmEditSnippet.StartPosition= FormStartPosition.CenterScreen;
					frmEditSnippet.LanguageID   = item.Snippet.LanguageID;
					frmEditSnippet.CategoryID   = item.Snippet.CategoryID;
					frmEditSnippet.Summary      = item.Snippet.Summary;
					frmEditSnippet.SourceCode   = item.Snippet.Code;
					frmEditSnippet.Culture      = item.Snippet.Culture;
					frmEditSnippet.IsPrivate    = item.Snippet.IsPrivate;
					frmEditSnippet.HasComments  = item.Snippet.HasCodeComments;
					if( frmEditSnippet.ShowDialog() == DialogResult.OK )
					{
						try
						{
							CodeXchangeService.UpdateSnippet(item.Snippet.ID,frmEditSnippet.LanguageID, frmEditSnippet.CategoryID, frmEditSnippet.Summary, frmEditSnippet.SourceCode, frmEditSnippet.Culture, frmEditSnippet.IsPrivate, frmEditSnippet.HasComments);	
						}
						catch(API.NotConnectedException)
						{
							System.Windows.Forms.MessageBox.Show("The connection with the web service is not available , please login again", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}
			}
		}

		private void btnPreviewMySnippet_Click(object sender, EventArgs e)
		{
			if(lvMySnippets.SelectedItems.Count>0)
			{
				Controls.SnippetListViewItem item = lvMySnippets.SelectedItems[0] as Controls.SnippetListViewItem;					
				DownloadSnippet(item.Snippet,true);
			}
		}

		/// <summary>
		/// Removes only after a Yes/No confirmation that quotes the snippet's summary. The list is
		/// not rebound afterwards.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			if(lvMySnippets.SelectedItems.Count>0)
			{
				Controls.SnippetListViewItem item = lvMySnippets.SelectedItems[0] as Controls.SnippetListViewItem;					
				if( System.Windows.Forms.MessageBox.Show(string.Format("Are you sure you want to remove the snippet '{0}' from CodeXchange?",item.Snippet.Summary), "CodeXchange Addin", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
				{
					try
					{
						CodeXchangeService.RemoveSnippet(item.Snippet.ID);
					}
					catch(API.NotConnectedException)
					{
						System.Windows.Forms.MessageBox.Show("The connection with the web service is not available , please login again", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
		}

		private void btnComment_Click(object sender, EventArgs e)
		{
			if(lvSnippets.SelectedItems.Count>0)
			{
				Controls.SnippetListViewItem item = lvSnippets.SelectedItems[0] as Controls.SnippetListViewItem;				
				ShowSnippetComments(item.Snippet.ID);							
			}
		}

		/// <summary>
		/// The outer catch covers fetching the existing comments, and the inner one covers posting
		/// a new one. A Yes result from the form means the user wants to post its Subject and
		/// Comment.
		/// </summary>
		private void ShowSnippetComments(Guid snippetID)
		{
			try
			{
				using(SnippetCommentsForm frmComments = new SnippetCommentsForm())
				{
					frmComments.StartPosition = FormStartPosition.CenterScreen;
					frmComments.Comments = CodeXchangeService.GetSnippetComments(snippetID);
					if(frmComments.ShowDialog() == DialogResult.Yes) 
					{
						try
						{
							CodeXchangeService.AddSnippetComment(snippetID,frmComments.Subject,frmComments.Comment);
						}
						catch(API.NotConnectedException)
						{
							System.Windows.Forms.MessageBox.Show("The connection with the web service is not available , please login again", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}			
					}
				}
			}
			catch(API.NotConnectedException)
			{
				System.Windows.Forms.MessageBox.Show("The connection with the web service is not available , please login again", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		#endregion Internal Eventhandlers

		#region Utility Routines

		/// <summary>
		/// Does nothing when the service is not connected. The inputs are disabled and
		/// Application.DoEvents lets the "Searching..." label paint before the blocking Search
		/// call. New results replace the previous list, and the inputs are re-enabled after a
		/// NotConnectedException too.
		/// </summary>
		private void DoSearch()
		{
			if(CodeXchangeService.IsConnected)
			{
				txtSearch.Enabled = false;
				lvSnippets.Enabled = false;
				btnSearch.Enabled = false;
				btnSearch.Text    = "Searching...";
				Application.DoEvents();

				try
				{
					Snippet[]  results = CodeXchangeService.Search(txtSearch.Text);
					lvSnippets.Items.Clear();
					foreach(Snippet resultItem in results)
					{
						lvSnippets.Items.Add(new Controls.SnippetListViewItem(resultItem));
					}
				}
				catch(API.NotConnectedException)
				{
					System.Windows.Forms.MessageBox.Show("The connection with the web service is not available , please login again", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				txtSearch.Enabled = true;
				lvSnippets.Enabled = true;
				btnSearch.Enabled = true;
				btnSearch.Text    = "Search";
			}
		}
		
		/// <summary>
		/// Everything selection-dependent is disabled first and then re-enabled case by case. For
		/// example, when connected with a search result selected, empty search text and nothing
		/// selected in My Snippets, Rate, Download, Preview and Comment are on while Search and
		/// Remove stay off.
		/// </summary>
		private void UpdateUIControlStatus()
		{
			// Disable all first
			btnRate.Enabled 		= false;
			btnDownload.Enabled     = false;
			btnSearch.Enabled		= false;
			btnPreview.Enabled      = false;
			btnRemove.Enabled       = false;
			btnComment.Enabled      = false;

			btnAddSnippet.Enabled   = CodeXchangeService.IsConnected;
			btnRefresh.Enabled      = CodeXchangeService.IsConnected;
			lvMySnippets.Enabled    = CodeXchangeService.IsConnected;
			txtSearch.Enabled       = CodeXchangeService.IsConnected;


			// Now enable according to current select status ( nice fall through :) )
			if( CodeXchangeService.IsConnected && (lvSnippets.SelectedItems.Count>0) ) 
			{
				btnRate.Enabled 		= true;
				btnDownload.Enabled     = true;
				btnPreview.Enabled      = true;
				btnComment.Enabled      = true;
			}
			if( CodeXchangeService.IsConnected && (lvMySnippets.SelectedItems.Count>0) ) 
			{
				btnRemove.Enabled 		= true;
			}

			if( CodeXchangeService.IsConnected && (txtSearch.Text.Length>0) ) 
			{
				btnSearch.Enabled  = CodeXchangeService.IsConnected;
			}

			// The not-connected branch also wipes both lists and the counters, so any call to this
			// method while disconnected discards the displayed data.
			if( !CodeXchangeService.IsConnected )
			{
				btnConnection.BackColor = Color.FromKnownColor(KnownColor.Control);
				btnConnection.Text      = "&Connect";
				lvMySnippets.Items.Clear();
				lvSnippets.Items.Clear();
				lbUsers.Text            = "0";
				lbSnippets.Text         = "0";
			}
			else
			{
				btnConnection.BackColor = Color.Chartreuse;
				btnConnection.Text      = "&Disconnect";
			}

		}

		/// <summary>
		/// Produces text like " Connected!  , Last activity on : 10:42 AM" in the local short time
		/// format, then refreshes the buttons, because every status change may follow a change in
		/// connection.
		/// </summary>
		private void SetStatus(string message)
		{
			lbStatus.Text = string.Format(" {0}  , Last activity on : {1}",message, DateTime.Now.ToShortTimeString());
			UpdateUIControlStatus();
		}
		#endregion Utility Routines

		#region Public Properties

		/// <summary>
		/// Counts as connected once the service has returned ServiceInfo, while the buttons go by
		/// CodeXchangeService.IsConnected.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				return (CodeXchangeService.ServiceInfo!=null);
			}
		}

		#endregion Public Properties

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

		#region Layout and pane handling

		/// <summary>
		/// The tooltip text comes from the hovered item's ToString, and it is turned off whenever
		/// the pointer is over no item.
		/// </summary>
		private void lvSnippets_MouseMove(object sender, MouseEventArgs e)
		{
			Controls.SnippetListViewItem item = lvSnippets.GetItemAt(e.X,e.Y) as Controls.SnippetListViewItem;
			if(item!=null)
			{
				ToolTip.SetToolTip(this.lvSnippets, item.ToString()); 
				ToolTip.Active = true;
			}else
				ToolTip.Active = false;
		}

		/// <summary>
		/// Tracing a height of 544 with lvMySnippets.Top 72: its height is 544-72-160-45 = 267, the
		/// status group moves to 72+267+10 = 349, and lbStatus to 349+80+10 = 439. lvSnippets at
		/// Top 120 gets 544-120-80-45 = 299, and its buttons move to 429. A width of 696 gives
		/// lists 666 wide.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			int spaceBetweenControls = 10;
			int spaceForTabs = 45;
			int listControlWidth = this.Width-30;
			this.SuspendLayout();
			base.OnResize (e);

			// Check for a minimum size
			if( this.Height > 304 )
			{
				lvMySnippets.Height    = this.Height - lvMySnippets.Top - 160 - spaceForTabs ;
				gbServiceStatus.Top    = lvMySnippets.Top + lvMySnippets.Height + spaceBetweenControls;
				lbStatus.Top           = gbServiceStatus.Top + gbServiceStatus.Height + spaceBetweenControls;

				lvSnippets.Height      = this.Height - lvSnippets.Top - 80 - spaceForTabs;
				btnDownload.Top        = lvSnippets.Top + lvSnippets.Height + spaceBetweenControls;
				btnRate.Top            = lvSnippets.Top + lvSnippets.Height + spaceBetweenControls;
				btnComment.Top         = lvSnippets.Top + lvSnippets.Height + spaceBetweenControls;
				btnPreview.Top         = lvSnippets.Top + lvSnippets.Height + spaceBetweenControls;

			}
			// Check for a minimum width
			if( this.Width > 488 )
			{
				lvMySnippets.Width	   = listControlWidth;
				lvSnippets.Width	   = listControlWidth;
				gbServiceStatus.Width  = listControlWidth;				
			}
 
			this.ResumeLayout();
		}

		/// <summary>
		/// Hides all three panels and then shows only the one that matches the sender, so exactly
		/// one is visible after each call. The final cast needs the sender to be a PaneCaption, and
		/// only that caption is left with AllowActive set.
		/// </summary>
		private void ActionPanel_OnClick(object sender, EventArgs e)
		{
			paneSearch.AllowActive    = false;
			paneMySnippets.AllowActive       = false;
			paneNewContent.AllowActive = false;

			pnlSearch.Visible   = false;
			pnlFrontPage.Visible   = false;
			pnlWhatsNew.Visible = false;

			if( sender == paneMySnippets       ) pnlFrontPage.Visible    = true;
			if( sender == paneSearch )   pnlSearch.Visible     = true;
			if( sender == paneNewContent ) pnlWhatsNew.Visible   = true;

			((Controls.PaneCaption)sender).AllowActive    = true;
		}

		/// <summary>
		/// The context menu opens only on a right button release while an item of the user's own
		/// list is selected, at the pointer position.
		/// </summary>
		private void lvMySnippets_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				if( lvMySnippets.SelectedItems.Count>0)
				{
					Controls.SnippetListViewItem item = lvMySnippets.SelectedItems[0] as Controls.SnippetListViewItem;	
					if(item!=null)
						this.cmMySnippets.Show(this.lvMySnippets,new Point(e.X,e.Y));
				}
			}
		}



		/// <summary>
		/// The service's request to refresh the user's snippets is met with a full re-login through
		/// RefreshInformation.
		/// </summary>
		private void CodeXchangeService_OnRefreshMySnippetsRequest(object sender, System.EventArgs e)
		{
			RefreshInformation();		
		}

		private void FireOnConnected()
		{
			if(OnConnected!=null) OnConnected(this,System.EventArgs.Empty);
		}

		private void FireOnDisconnected()
		{
			if(OnDisconnected!=null) OnDisconnected(this,System.EventArgs.Empty);
		}
		#endregion
	}

}
