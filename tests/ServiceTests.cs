/*
 * Exercises the tool window's snippet features against the running service. Each UI test hosts a
 * CodeXChangeControl in a ToolWindow that signs in as demo, publishes its own snippet under a
 * fresh GUID-based name, and then drives buttons, key events and dialogs through Ui. The
 * OnConnected count that WaitConnected reads is expected to rise again after each refresh and
 * removal, so the awaited number grows within a test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Sand.Services.CodeXchange.API;
using Sand.Services.CodeXchange.Client;
using Sand.Services.CodeXchange.Client.Controls;
using Xunit;

namespace CodeXchange.Tests
{
	/// <summary>
	/// The tool window's snippet commands against the stand-in web service.
	/// </summary>
	[Collection("Client")]
	public class ServiceTests
	{
		[Fact]
		public void SearchFindsBySummaryOrCodeAndReturnWithAnEmptyBoxDoesNotSearch()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					string word = Guid.NewGuid().ToString("N");
					// The summary lacks the word and the code holds it in upper case, so the
					// single hit shows that the search reaches the code regardless of case.
					window.Publish("Search summary", "// marker " + word.ToUpper(), false);
					window.Control.SwitchToSearchMode();
					TextBox box = window.Field<TextBox>("txtSearch");
					ListView results = window.Field<ListView>("lvSnippets");

					box.Text = word;
					Ui.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Return));
					Assert.Equal(new[] { "Search summary" }, results.Items.Cast<ListViewItem>().Select(i => i.Text));

					// Return with an empty box runs no search: the previous single result stays
					// listed and the Search button is disabled.
					box.Text = string.Empty;
					Ui.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Return));
					Assert.Single(results.Items);
					Assert.False(window.Field<Button>("btnSearch").Enabled);

					// Type raises a key event, which the test expects to enable the button; the
					// word plus an extra letter matches nothing.
					window.Type("txtSearch", "no such snippet " + word + "x");
					window.Click("btnSearch");
					Assert.Empty(results.Items);
				}
			});
		}

		[Fact]
		public void RateCastsTheChosenVote()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					string word = Guid.NewGuid().ToString("N");
					window.Publish("Rate me " + word, "x", false);
					window.SearchAndSelect(word);
					Ui.Answer("Snippet Rating", f => { Ui.Field<RadioButton>(f, "rbVote5").Checked = true; f.DialogResult = DialogResult.OK; });
					window.Click("btnRate");
					Ui.AssertShown("CodeXchange Addin", "Your vote has been cast");
				}
			});
		}

		[Fact]
		public void CommentsArePublishedAndListedAndAnEmptyOneIsRefused()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					string word = Guid.NewGuid().ToString("N");
					window.Publish("Comment on me " + word, "x", false);
					window.SearchAndSelect(word);
					Ui.Answer("Code Snippet Comments", f =>
					{
						// The first Yes comes with both boxes empty, so the form is expected to
						// warn and stay open; the filled-in Yes then posts the comment.
						f.DialogResult = DialogResult.Yes;
						Assert.True(f.Visible);
						Ui.Field<TextBox>(f, "txtSubject").Text = "Nice";
						Ui.Field<TextBox>(f, "txtComment").Text = "Works for me";
						f.DialogResult = DialogResult.Yes;
					});
					window.Click("btnComment");
					Ui.AssertShown("CodeXchange Addin", "Please complete at least the subject or the comment");

					ListBox listed = null;
					// Opening the comments again and answering No only reads the list; the new
					// comment is expected as the second of two entries.
					Ui.Answer("Code Snippet Comments", f => { listed = Ui.Field<ListBox>(f, "lbComments"); f.DialogResult = DialogResult.No; });
					window.Click("btnComment");
					Assert.Equal(2, listed.Items.Count);
					var comment = (Sand.Services.CodeXchange.Client.CodeXchangeService.Comment)listed.Items[1];
					Assert.Equal("Nice", comment.Subject);
					Assert.Equal("Works for me", comment.Text);
					Assert.Equal("Demo User", comment.AuthorFriendlyName);
				}
			});
		}

		[Fact]
		public void RemoveMySnippetAndRefreshTheList()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					string summary = "Remove me " + Guid.NewGuid();
					window.Publish(summary, "x", false);
					window.Click("btnRefresh");
					// The counter marks each reload of the list: 2 here, 3 after the removal, 4
					// after the next refresh.
					window.WaitConnected(2);
					ListView mine = window.Field<ListView>("lvMySnippets");
					mine.Items.Cast<ListViewItem>().First(i => i.Text == summary).Selected = true;
					Ui.Raise(mine, "OnClick", EventArgs.Empty);
					// Two Yes answers are queued for the next two dialogs with this caption; any
					// later one gets the default Cancel.
					Ui.Answer("CodeXchange Addin", DialogResult.Yes);
					Ui.Answer("CodeXchange Addin", DialogResult.Yes);
					window.Click("btnRemove");
					window.WaitConnected(3);
					Ui.AssertShown("CodeXchange Addin", "Your snippet has been removed");
					Assert.DoesNotContain(summary, window.MySnippets());

					window.Publish(summary, "x", false);
					window.Click("btnRefresh");
					window.WaitConnected(4);
					Guid id = mine.Items.Cast<SnippetListViewItem>().First(i => i.Text == summary).Snippet.ID;
					Ui.Answer("CodeXchange Addin", DialogResult.No);
					// Removes the republished snippet directly through the service layer, which is
					// expected to report true.
					Assert.True(window.Field<CodeXchangeServiceLayer>("CodeXchangeService").RemoveSnippet(id));
				}
			});
		}

		[Fact]
		public void DisconnectSignsOutAndClearsTheWindow()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("demo", "demo"))
				{
					window.WaitConnected(1);
					int disconnected = 0;
					window.Control.OnDisconnected += (s, e) => disconnected++;
					window.Click("btnConnection");
					// Disconnecting fires OnDisconnected once, resets the button text to Connect,
					// and clears the user count and the list of own snippets.
					Assert.False(window.Control.IsConnected);
					Assert.Equal(1, disconnected);
					Assert.Equal("&Connect", window.Field<Button>("btnConnection").Text);
					Assert.Equal("0", window.Field<Label>("lbUsers").Text);
					Assert.Empty(window.MySnippets());
				}
			});
		}

		[Fact]
		public void ServiceLayerRefusesCallsBeforeSignIn()
		{
			// Runs without the UI thread: a layer that never signed in throws
			// NotConnectedException for both calls.
			CodeXchangeServiceLayer layer = new CodeXchangeServiceLayer();
			Assert.Throws<NotConnectedException>(() => layer.Search("x"));
			Assert.Throws<NotConnectedException>(() => layer.GetMySnippets());
		}
	}
}
