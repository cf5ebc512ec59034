/*
 * xUnit tests that drive the CodeXchange tool window and its dialogs on the UI thread through
 * Ui.Run, against the web service with the demo and bob accounts. A dialog is answered by
 * registering Ui.Answer for its caption before the click that opens it, and Ui.AssertShown and
 * Ui.Shown check the message boxes. WaitConnected is given a count that rises by one with each
 * connection: the first login, then each refresh or edit. The Collection attribute keeps these
 * tests from running in parallel with the others in "Client", because they share settings, the
 * registry and the service's snippets.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Sand.Services.CodeXchange.API;
using Sand.Services.CodeXchange.Client;
using Sand.Services.CodeXchange.Client.CodeXchangeService;
using Sand.Services.CodeXchange.Client.Controls;
using Xunit;

namespace CodeXchange.Tests
{
	/// <summary>
	/// The tool window's panes and dialogs.
	/// </summary>
	[Collection("Client")]
	public class DialogTests
	{
		/// <summary>
		/// Picks the first My Snippets item whose text is the summary and raises OnClick, as a
		/// mouse click would. If no item matches, First throws and the test fails.
		/// </summary>
		private static void SelectMine(ToolWindow window, string summary)
		{
			ListView mine = window.Field<ListView>("lvMySnippets");
			mine.Items.Cast<ListViewItem>().First(i => i.Text == summary).Selected = true;
			Ui.Raise(mine, "OnClick", EventArgs.Empty);
		}

		[Fact]
		public void CaptionsSwitchThePanes()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow(string.Empty, string.Empty))
				{
					// panes and panels pair up by index: paneMySnippets with pnlFrontPage,
					// paneSearch with pnlSearch, paneNewContent with pnlWhatsNew.
					string[] panes = { "paneMySnippets", "paneSearch", "paneNewContent" };
					string[] panels = { "pnlFrontPage", "pnlSearch", "pnlWhatsNew" };
					// The order ends on paneMySnippets, so each pane is clicked while another one
					// is active.
					foreach (string clicked in new[] { "paneSearch", "paneNewContent", "paneMySnippets" })
					{
						Ui.Raise(window.Field<PaneCaption>(clicked), "OnClick", EventArgs.Empty);
						for (int i = 0; i < panes.Length; i++)
						{
							// Exactly one pane is active after each click: only the clicked
							// caption's panel is visible and only that caption allows being
							// active.
							Assert.Equal(panes[i] == clicked, window.Field<Panel>(panels[i]).Visible);
							Assert.Equal(panes[i] == clicked, window.Field<PaneCaption>(panes[i]).AllowActive);
						}
					}
				}
			});
		}

		[Fact]
		public void AddSnippetButtonPublishesWhatTheFormSays()
		{
			Ui.Run(() =>
			{
				// The empty login in CaptionsSwitchThePanes never connects; "demo"/"demo" is an
				// account the service accepts.
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					// The service info comes from the login. Its languages and platforms supply
					// real IDs for the form.
					ServiceInfo info = window.Field<CodeXchangeServiceLayer>("CodeXchangeService").ServiceInfo;
					string summary = "Added " + Guid.NewGuid();
					// The handler sees the form before it returns: it starts with no source code,
					// and every field is filled before OK.
					Ui.Answer("CodeXchange Snippet", f =>
					{
						SnippetAddForm form = (SnippetAddForm)f;
						Assert.Equal(string.Empty, form.SourceCode);
						form.Summary = summary;
						form.SourceCode = "Console.WriteLine();";
						// Indices 1 and 2 need at least two languages and three platforms in the
						// service's data. The category is given a platform ID.
						form.LanguageID = info.Languages[1].ID;
						form.CategoryID = info.Platforms[2].ID;
						form.Culture = "fr-FR";
						form.IsPrivate = true;
						f.DialogResult = DialogResult.OK;
					});
					window.Click("btnAddSnippet");
					Ui.AssertShown("CodeXchange Addin", "succesfully added");
					// Refreshing reconnects, so the count becomes 2.
					window.Click("btnRefresh");
					window.WaitConnected(2);
					Assert.Contains(summary, window.MySnippets());
					// The stored values are read back through the control, to show that the form's
					// fields reached the service unchanged.
					Snippet added = window.Control.UserContributedSnippets.First(s => s.Summary == summary);
					Assert.Equal("Console.WriteLine();", added.Code);
					Assert.Equal(info.Languages[1].ID, added.LanguageID);
					Assert.Equal(info.Platforms[2].ID, added.CategoryID);
					Assert.Equal("fr-FR", added.Culture);
					Assert.True(added.IsPrivate);
				}
			});
		}

		[Fact]
		public void EditMySnippetUpdatesItAndRefusesAnotherUsersSnippet()
		{
			Ui.Run(() =>
			{
				// A fresh word keeps these summaries unique, since snippets from earlier tests
				// remain on the service.
				string word = Guid.NewGuid().ToString("N");
				// bob's window publishes and is disposed before demo connects, so bob's snippet
				// exists under another author.
				using (ToolWindow bob = new ToolWindow("bob", "builder"))
				{
					bob.WaitConnected(1);
					bob.Publish("bob's " + word, "x", false);
				}
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					window.Publish("Edit me " + word, "old code", false);
					window.Click("btnRefresh");
					window.WaitConnected(2);
					SelectMine(window, "Edit me " + word);
					Ui.Answer("CodeXchange Snippet", f =>
					{
						SnippetAddForm form = (SnippetAddForm)f;
						Assert.Equal("Edit me " + word, form.Summary);
						Assert.Equal("old code", form.SourceCode);
						form.Summary = "Edited " + word;
						f.DialogResult = DialogResult.OK;
					});
					// Answers Yes to the confirmation that follows the edit form.
					Ui.Answer("CodeXchange Addin", DialogResult.Yes);
					// menuItem1 opens the edit form for the selected snippet. The answers above
					// must be registered before this click.
					window.Field<MenuItem>("menuItem1").PerformClick();
					// The edit's refresh is the third connection.
					window.WaitConnected(3);
					Assert.Contains("Edited " + word, window.MySnippets());

					// demo's own list never holds bob's snippet, so it is found by search and
					// added to the list by hand. The service refuses to update it because demo is
					// not its author, and the client then asks whether the user is the author.
					Snippet bobs = window.Field<CodeXchangeServiceLayer>("CodeXchangeService").Search("bob's " + word)[0];
					window.Field<ListView>("lvMySnippets").Items.Add(new SnippetListViewItem(bobs));
					SelectMine(window, "bob's " + word);
					Ui.Answer("CodeXchange Snippet", DialogResult.OK);
					window.Field<MenuItem>("menuItem1").PerformClick();
					Ui.AssertShown("CodeXchange Addin", "Are you the snippet author?");
				}
			});
		}

		[Fact]
		public void PreviewNoInsertsNothingAndYesDownloadsTheCode()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					string word = Guid.NewGuid().ToString("N");
					window.Publish("Preview " + word, "preview code " + word, false);
					string downloaded = null;
					window.Control.SnippetDownload += (s, e) => downloaded = e.Snippet.Code;
					window.SearchAndSelect(word);

					string previewed = null;
					// The preview shows the code, and No closes it without a download.
					Ui.Answer("Snippet Preview", f => { previewed = Ui.Field<TextBox>(f, "txtCode").Text; f.DialogResult = DialogResult.No; });
					window.Click("btnPreview");
					Assert.Equal("preview code " + word, previewed);
					Assert.Null(downloaded);

					// The same snippet is still selected, so Yes downloads it this time.
					Ui.Answer("Snippet Preview", DialogResult.Yes);
					window.Click("btnPreview");
					Assert.Equal("preview code " + word, downloaded);
				}
			});
		}

		[Fact]
		public void DownloadPreviewsFirstOnlyWhenTheSettingSaysSo()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					string word = Guid.NewGuid().ToString("N");
					window.Publish("Download " + word, "download code", false);
					int downloads = 0;
					window.Control.SnippetDownload += (s, e) => downloads++;

					// With PreviewCode off, Download fires SnippetDownload directly and shows no
					// dialog.
					window.SearchAndSelect(word);
					window.Click("btnDownload");
					Assert.Equal(1, downloads);
					Assert.Empty(Ui.Shown);

					// Once PreviewCode is on, a double-click in My Snippets shows the preview
					// first; answering Yes gives the second download, and the preview is the one
					// dialog shown.
					CodeXchangeSettings.PreviewCode = true;
					// The snippet is then listed under My Snippets by switching there and
					// refreshing.
					window.Control.SwitchToMySnippets();
					window.Click("btnRefresh");
					window.WaitConnected(2);
					SelectMine(window, "Download " + word);
					Ui.Answer("Snippet Preview", DialogResult.Yes);
					Ui.Raise(window.Field<ListView>("lvMySnippets"), "OnDoubleClick", EventArgs.Empty);
					Assert.Equal(2, downloads);
					Assert.Single(Ui.Shown);
				}
			});
		}

		[Fact]
		public void ConfigurationSavesWhatChangedOnOkOnly()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow(string.Empty, string.Empty))
				{
					// The setting is made before the dialog opens, so the dialog must show it.
					CodeXchangeSettings.ProxyAddress = "before.example";
					Ui.Answer("CodeXchange Configuration", f =>
					{
						Assert.Equal("before.example", Ui.Field<TextBox>(f, "txtProxyAddress").Text);
						Ui.Field<TextBox>(f, "txtProxyAddress").Text = "cancelled.example";
						Ui.Field<CheckBox>(f, "chkPreviewCode").Checked = true;
						// Cancel must leave both the proxy address and PreviewCode as they were.
						f.DialogResult = DialogResult.Cancel;
					});
					window.Click("btnConfiguration");
					Assert.Equal("before.example", CodeXchangeSettings.ProxyAddress);
					Assert.False(CodeXchangeSettings.PreviewCode);

					Ui.Answer("CodeXchange Configuration", f =>
					{
						Ui.Field<TextBox>(f, "txtProxyAddress").Text = "proxy.example";
						Ui.Field<NumericUpDown>(f, "numProxyPort").Value = 3128;
						Ui.Field<CheckBox>(f, "chkPreviewCode").Checked = true;
						// OK is clicked instead of setting DialogResult, so the form's save
						// handler runs.
						Ui.Field<Button>(f, "btnOK").PerformClick();
					});
					window.Click("btnConfiguration");
					Assert.Equal("proxy.example", CodeXchangeSettings.ProxyAddress);
					Assert.Equal(3128, CodeXchangeSettings.ProxyPort);
					Assert.True(CodeXchangeSettings.PreviewCode);
				}
			});
		}

		[Fact]
		public void SwitchingEncryptionKeepsTheSavedLoginReadable()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow(string.Empty, string.Empty))
				{
					CodeXchangeSettings.UserName = "alice";
					CodeXchangeSettings.Password = "wonderland";
					// Encrypting and then decrypting again must both keep the saved login
					// readable.
					foreach (bool encrypt in new[] { true, false })
					{
						Ui.Answer("CodeXchange Configuration", f =>
						{
							Ui.Field<CheckBox>(f, "chkEncrypt").Checked = encrypt;
							Ui.Field<Button>(f, "btnOK").PerformClick();
						});
						window.Click("btnConfiguration");
						// Read at once: under Mono, closing any key on this path empties the keys
						// still open on it.
						Assert.Equal(!encrypt, "alice".Equals(Registry.LocalMachine.OpenSubKey("SOFTWARE\\CodeXchange").GetValue("CODEXCHANGE_USERNAME")));
						// The raw value equals "alice" only while unencrypted, but UserName and
						// Password read back the same either way.
						Assert.Equal(encrypt, CodeXchangeSettings.UserInformationEncrypted);
						Assert.Equal("alice", CodeXchangeSettings.UserName);
						Assert.Equal("wonderland", CodeXchangeSettings.Password);
					}
				}
			});
		}

		[Fact]
		public void WhatsNewTellsANewerClientFromTheSameOne()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					WhatsNewControl whatsNew = window.Field<WhatsNewControl>("whatsNewControl");
					Label text = Ui.Field<Label>(whatsNew, "lbUpdates");
					// The service announces version 1.1.0.0. Setting the control's version to the
					// client assembly's own version changes the text to up to date.
					Assert.Contains("A new CodeXchange client, version 1.1.0.0, is available", text.Text);
					whatsNew.ClientVersion = typeof(CodeXChangeControl).Assembly.GetName().Version;
					Assert.Contains("is up to date", text.Text);

					ExplorerGroup group = Ui.Field<ExplorerGroup>(whatsNew, "grpUpdates");
					// The sequence includes a repeated collapse, and after it the expanded group
					// must be 72 pixels high.
					group.Expanded = true;
					group.Expanded = false;
					group.Expanded = false;
					group.Expanded = true;
					Assert.Equal(72, group.Height);
				}
			});
		}
	}
}
