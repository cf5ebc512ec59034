namespace Sand.Services.CodeXchange.Client
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    partial class CodeXChangeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeXChangeControl));
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.CodeXchangeService = new Sand.Services.CodeXchange.API.CodeXchangeServiceLayer(this.components);
            this.pnlFrontPage = new System.Windows.Forms.Panel();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnConnection = new System.Windows.Forms.Button();
            this.lbStatus = new System.Windows.Forms.Label();
            this.lvMySnippets = new Sand.Services.CodeXchange.Client.Controls.SnippetListView();
            this.gbServiceStatus = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbSnippets = new System.Windows.Forms.Label();
            this.lbUsers = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConfiguration = new System.Windows.Forms.Button();
            this.btnAddSnippet = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.btnComment = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnRate = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lbSearch = new System.Windows.Forms.Label();
            this.lvSnippets = new Sand.Services.CodeXchange.Client.Controls.SnippetListView();
            this.pnCaption = new Sand.Services.CodeXchange.Client.Controls.PaneCaption();
            this.paneSearch = new Sand.Services.CodeXchange.Client.Controls.PaneCaption();
            this.paneMySnippets = new Sand.Services.CodeXchange.Client.Controls.PaneCaption();
            this.paneNewContent = new Sand.Services.CodeXchange.Client.Controls.PaneCaption();
            this.pnlWhatsNew = new System.Windows.Forms.Panel();
            this.whatsNewControl = new Sand.Services.CodeXchange.Client.Controls.WhatsNewControl();
            this.cmMySnippets = new System.Windows.Forms.ContextMenu();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.pnlFrontPage.SuspendLayout();
            this.gbServiceStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.pnlWhatsNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // CodeXchangeService
            // 
            this.CodeXchangeService.ConnectionProvider = null;
            this.CodeXchangeService.SecurityProvider = null;
            this.CodeXchangeService.OnConnect += new System.EventHandler(this.CodeXchangeService_OnConnect);
            this.CodeXchangeService.OnRequestProviders += new System.EventHandler(this.CodeXchangeService_OnRequestProviders);
            this.CodeXchangeService.OnRefreshMySnippetsRequest += new System.EventHandler(this.CodeXchangeService_OnRefreshMySnippetsRequest);
            // 
            // pnlFrontPage
            // 
            this.pnlFrontPage.Controls.Add(this.btnRemove);
            this.pnlFrontPage.Controls.Add(this.btnConnection);
            this.pnlFrontPage.Controls.Add(this.lbStatus);
            this.pnlFrontPage.Controls.Add(this.lvMySnippets);
            this.pnlFrontPage.Controls.Add(this.gbServiceStatus);
            this.pnlFrontPage.Controls.Add(this.btnConfiguration);
            this.pnlFrontPage.Controls.Add(this.btnAddSnippet);
            this.pnlFrontPage.Controls.Add(this.btnRefresh);
            this.pnlFrontPage.Location = new System.Drawing.Point(152, 48);
            this.pnlFrontPage.Name = "pnlFrontPage";
            this.pnlFrontPage.Size = new System.Drawing.Size(480, 296);
            this.pnlFrontPage.TabIndex = 11;
            // 
            // btnRemove
            // 
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRemove.Location = new System.Drawing.Point(184, 32);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(80, 23);
            this.btnRemove.TabIndex = 18;
            this.btnRemove.Text = "&Del snippet";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnConnection
            // 
            this.btnConnection.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConnection.Location = new System.Drawing.Point(8, 32);
            this.btnConnection.Name = "btnConnection";
            this.btnConnection.Size = new System.Drawing.Size(80, 23);
            this.btnConnection.TabIndex = 17;
            this.btnConnection.Text = "&Connect";
            this.btnConnection.Click += new System.EventHandler(this.btnConnection_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbStatus.Location = new System.Drawing.Point(8, 272);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(448, 16);
            this.lbStatus.TabIndex = 16;
            this.lbStatus.Text = "Not Connected.";
            // 
            // lvMySnippets
            // 
            this.lvMySnippets.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvMySnippets.FullRowSelect = true;
            this.lvMySnippets.HideSelection = false;
            this.lvMySnippets.Location = new System.Drawing.Point(8, 72);
            this.lvMySnippets.MultiSelect = false;
            this.lvMySnippets.Name = "lvMySnippets";
            this.lvMySnippets.Size = new System.Drawing.Size(456, 97);
            this.lvMySnippets.TabIndex = 12;
            this.lvMySnippets.UseCompatibleStateImageBehavior = false;
            this.lvMySnippets.View = System.Windows.Forms.View.Details;
            this.lvMySnippets.Click += new System.EventHandler(this.lvMySnippets_Click);
            this.lvMySnippets.DoubleClick += new System.EventHandler(this.lvMySnippets_DoubleClick);
            this.lvMySnippets.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvMySnippets_KeyUp);
            this.lvMySnippets.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvMySnippets_MouseUp);
            // 
            // gbServiceStatus
            // 
            this.gbServiceStatus.Controls.Add(this.pictureBox2);
            this.gbServiceStatus.Controls.Add(this.pictureBox1);
            this.gbServiceStatus.Controls.Add(this.lbSnippets);
            this.gbServiceStatus.Controls.Add(this.lbUsers);
            this.gbServiceStatus.Controls.Add(this.label2);
            this.gbServiceStatus.Controls.Add(this.label1);
            this.gbServiceStatus.Location = new System.Drawing.Point(8, 184);
            this.gbServiceStatus.Name = "gbServiceStatus";
            this.gbServiceStatus.Size = new System.Drawing.Size(456, 80);
            this.gbServiceStatus.TabIndex = 11;
            this.gbServiceStatus.TabStop = false;
            this.gbServiceStatus.Text = "CodeXchange Status";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(40, 48);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(40, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // lbSnippets
            // 
            this.lbSnippets.Location = new System.Drawing.Point(352, 48);
            this.lbSnippets.Name = "lbSnippets";
            this.lbSnippets.Size = new System.Drawing.Size(66, 16);
            this.lbSnippets.TabIndex = 3;
            this.lbSnippets.Text = "0";
            // 
            // lbUsers
            // 
            this.lbUsers.Location = new System.Drawing.Point(352, 24);
            this.lbUsers.Name = "lbUsers";
            this.lbUsers.Size = new System.Drawing.Size(66, 16);
            this.lbUsers.TabIndex = 2;
            this.lbUsers.Text = "0";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(72, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(256, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Total number of shared snippets on CodeXchange";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(72, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Total number of CodeXchange users";
            // 
            // btnConfiguration
            // 
            this.btnConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfiguration.Location = new System.Drawing.Point(376, 32);
            this.btnConfiguration.Name = "btnConfiguration";
            this.btnConfiguration.Size = new System.Drawing.Size(88, 23);
            this.btnConfiguration.TabIndex = 13;
            this.btnConfiguration.TabStop = false;
            this.btnConfiguration.Text = "&Configuration";
            this.btnConfiguration.Click += new System.EventHandler(this.btnConfiguration_Click);
            // 
            // btnAddSnippet
            // 
            this.btnAddSnippet.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddSnippet.Location = new System.Drawing.Point(96, 32);
            this.btnAddSnippet.Name = "btnAddSnippet";
            this.btnAddSnippet.Size = new System.Drawing.Size(80, 23);
            this.btnAddSnippet.TabIndex = 14;
            this.btnAddSnippet.Text = "&Add snippet";
            this.btnAddSnippet.Click += new System.EventHandler(this.btnAddSnippet_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRefresh.Location = new System.Drawing.Point(272, 32);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(80, 23);
            this.btnRefresh.TabIndex = 15;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.btnComment);
            this.pnlSearch.Controls.Add(this.btnPreview);
            this.pnlSearch.Controls.Add(this.btnRate);
            this.pnlSearch.Controls.Add(this.btnDownload);
            this.pnlSearch.Controls.Add(this.btnSearch);
            this.pnlSearch.Controls.Add(this.txtSearch);
            this.pnlSearch.Controls.Add(this.lbSearch);
            this.pnlSearch.Controls.Add(this.lvSnippets);
            this.pnlSearch.Location = new System.Drawing.Point(32, 40);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(432, 288);
            this.pnlSearch.TabIndex = 12;
            this.pnlSearch.Visible = false;
            // 
            // btnComment
            // 
            this.btnComment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnComment.Location = new System.Drawing.Point(272, 232);
            this.btnComment.Name = "btnComment";
            this.btnComment.Size = new System.Drawing.Size(75, 23);
            this.btnComment.TabIndex = 21;
            this.btnComment.Text = "&Comment";
            this.btnComment.Click += new System.EventHandler(this.btnComment_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPreview.Location = new System.Drawing.Point(184, 232);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 20;
            this.btnPreview.Text = "&Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnRate
            // 
            this.btnRate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRate.Location = new System.Drawing.Point(96, 232);
            this.btnRate.Name = "btnRate";
            this.btnRate.Size = new System.Drawing.Size(75, 23);
            this.btnRate.TabIndex = 19;
            this.btnRate.Text = "&Rate";
            this.btnRate.Click += new System.EventHandler(this.btnRate_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDownload.Location = new System.Drawing.Point(8, 232);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.TabIndex = 18;
            this.btnDownload.Text = "&Download";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSearch.Location = new System.Drawing.Point(8, 80);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 17;
            this.btnSearch.Text = "&Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(8, 48);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(280, 21);
            this.txtSearch.TabIndex = 16;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // lbSearch
            // 
            this.lbSearch.Location = new System.Drawing.Point(8, 32);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(100, 16);
            this.lbSearch.TabIndex = 15;
            this.lbSearch.Text = "Look for:";
            // 
            // lvSnippets
            // 
            this.lvSnippets.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSnippets.FullRowSelect = true;
            this.lvSnippets.HideSelection = false;
            this.lvSnippets.Location = new System.Drawing.Point(8, 120);
            this.lvSnippets.MultiSelect = false;
            this.lvSnippets.Name = "lvSnippets";
            this.lvSnippets.Size = new System.Drawing.Size(456, 97);
            this.lvSnippets.TabIndex = 14;
            this.lvSnippets.UseCompatibleStateImageBehavior = false;
            this.lvSnippets.View = System.Windows.Forms.View.Details;
            this.lvSnippets.Click += new System.EventHandler(this.lvSnippets_Click);
            this.lvSnippets.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvSnippets_KeyUp);
            this.lvSnippets.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvSnippets_MouseMove);
            // 
            // pnCaption
            // 
            this.pnCaption.Active = true;
            this.pnCaption.AllowActive = false;
            this.pnCaption.BackColor = System.Drawing.Color.Transparent;
            this.pnCaption.Caption = "CodeXchange";
            this.pnCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.pnCaption.Location = new System.Drawing.Point(0, 0);
            this.pnCaption.Name = "pnCaption";
            this.pnCaption.Size = new System.Drawing.Size(696, 26);
            this.pnCaption.TabIndex = 13;
            // 
            // paneSearch
            // 
            this.paneSearch.Active = true;
            this.paneSearch.AllowActive = false;
            this.paneSearch.BackColor = System.Drawing.Color.Transparent;
            this.paneSearch.Caption = "Search Snippets";
            this.paneSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.paneSearch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.paneSearch.Location = new System.Drawing.Point(0, 518);
            this.paneSearch.Name = "paneSearch";
            this.paneSearch.Size = new System.Drawing.Size(696, 26);
            this.paneSearch.TabIndex = 14;
            this.paneSearch.Click += new System.EventHandler(this.ActionPanel_OnClick);
            // 
            // paneMySnippets
            // 
            this.paneMySnippets.Active = true;
            this.paneMySnippets.BackColor = System.Drawing.Color.Transparent;
            this.paneMySnippets.Caption = "My Shared Snippets";
            this.paneMySnippets.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.paneMySnippets.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.paneMySnippets.Location = new System.Drawing.Point(0, 492);
            this.paneMySnippets.Name = "paneMySnippets";
            this.paneMySnippets.Size = new System.Drawing.Size(696, 26);
            this.paneMySnippets.TabIndex = 15;
            this.paneMySnippets.Click += new System.EventHandler(this.ActionPanel_OnClick);
            // 
            // paneNewContent
            // 
            this.paneNewContent.Active = true;
            this.paneNewContent.AllowActive = false;
            this.paneNewContent.BackColor = System.Drawing.Color.Transparent;
            this.paneNewContent.Caption = "What\'s new on CodeXchange";
            this.paneNewContent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.paneNewContent.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.paneNewContent.Location = new System.Drawing.Point(0, 466);
            this.paneNewContent.Name = "paneNewContent";
            this.paneNewContent.Size = new System.Drawing.Size(696, 26);
            this.paneNewContent.TabIndex = 16;
            this.paneNewContent.Click += new System.EventHandler(this.ActionPanel_OnClick);
            // 
            // pnlWhatsNew
            // 
            this.pnlWhatsNew.BackColor = System.Drawing.SystemColors.Control;
            this.pnlWhatsNew.Controls.Add(this.whatsNewControl);
            this.pnlWhatsNew.Location = new System.Drawing.Point(16, 152);
            this.pnlWhatsNew.Name = "pnlWhatsNew";
            this.pnlWhatsNew.Size = new System.Drawing.Size(448, 296);
            this.pnlWhatsNew.TabIndex = 17;
            // 
            // whatsNewControl
            // 
            this.whatsNewControl.BackColor = System.Drawing.Color.White;
            this.whatsNewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.whatsNewControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.whatsNewControl.Location = new System.Drawing.Point(0, 0);
            this.whatsNewControl.Name = "whatsNewControl";
            this.whatsNewControl.Size = new System.Drawing.Size(448, 296);
            this.whatsNewControl.TabIndex = 0;
            // 
            // cmMySnippets
            // 
            this.cmMySnippets.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem4,
            this.menuItem3,
            this.menuItem1,
            this.menuItem2,
            this.menuItem5,
            this.menuItem6});
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 0;
            this.menuItem4.Text = "&Preview";
            this.menuItem4.Click += new System.EventHandler(this.btnPreviewMySnippet_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.Text = "&Edit this snippet";
            this.menuItem1.Click += new System.EventHandler(this.btnEditMySnippet_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "&Remove snippet";
            this.menuItem2.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 4;
            this.menuItem5.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 5;
            this.menuItem6.Text = "&View snippet comments";
            this.menuItem6.Click += new System.EventHandler(this.btnShowMySnippetComments_Click);
            // 
            // CodeXChangeControl
            // 
            this.Controls.Add(this.pnlWhatsNew);
            this.Controls.Add(this.paneNewContent);
            this.Controls.Add(this.paneMySnippets);
            this.Controls.Add(this.paneSearch);
            this.Controls.Add(this.pnCaption);
            this.Controls.Add(this.pnlFrontPage);
            this.Controls.Add(this.pnlSearch);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CodeXChangeControl";
            this.Size = new System.Drawing.Size(696, 544);
            this.pnlFrontPage.ResumeLayout(false);
            this.gbServiceStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlWhatsNew.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
