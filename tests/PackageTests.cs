/*
 * Drives the add-in package inside the MainForm host the way Visual Studio would. Each test starts
 * the host, which loads CodeXchangeVS2010AddinPackage and registers its commands. The test then
 * runs those commands through Host.FindCommand and Host.Exec and checks their QueryStatus flags,
 * the tool window, the toolbox and the editor document. Sign-in goes through the Connect command,
 * with the login dialog answered by Ui.Answer. Every test body runs in Ui.Run on the shared UI
 * thread.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CodeXchange.CodeXchangeVS2010Addin;
using Sand.Services.CodeXchange.Client;
using Sand.Services.CodeXchange.Client.CodeXchangeService;
using VisualStudioStandIn;
using Xunit;

namespace CodeXchange.Tests
{
	/// <summary>
	/// The package as the Visual Studio stand-in loads it, driven through its commands.
	/// </summary>
	[Collection("Client")]
	public class PackageTests
	{
		/// <summary>
		/// Command IDs as the host's FindCommand looks them up; the registration test expects the
		/// commands in this same order.
		/// </summary>
		private const uint ShowToolWindow = 0x101, Insert = 0x102, Contribute = 0x103, Connect = 0x104;

		/// <summary>
		/// Clearing the saved login also turns AutoLogin off, so the package stays signed out until
		/// a test runs Connect.
		/// </summary>
		private static MainForm StartVisualStudio()
		{
			ToolWindow.SaveLogin(string.Empty, string.Empty);
			MainForm vs = new MainForm(typeof(CodeXchangeVS2010AddinPackage));
			vs.Show();
			return vs;
		}

		private static CodeXChangeControl ToolWindowOf(MainForm vs)
		{
			// Passing false as the create flag returns the control of the window the package
			// already made; the first test relies on it having no parent until ShowToolWindow
			// runs.
			return ((CodeXchangeToolWindow)vs.Host.Package.FindToolWindow(typeof(CodeXchangeToolWindow), 0, false)).CodeXchange;
		}

		private static bool[] Status(MainForm vs, uint command)
		{
			bool enabled, visible;
			vs.Host.QueryStatus(vs.Host.FindCommand(command), out enabled, out visible);
			return new[] { enabled, visible };
		}

		private static CodeXChangeControl SignIn(MainForm vs)
		{
			// The answer must be queued before Exec, because the login dialog is modal and only
			// the timer inside Ui answers it.
			Ui.Answer("CodeXchange Login", f => { ((LoginForm)f).Username = "demo"; ((LoginForm)f).Password = "demo"; f.DialogResult = DialogResult.OK; });
			vs.Host.Exec(vs.Host.FindCommand(Connect));
			CodeXChangeControl window = ToolWindowOf(vs);
			// A non-null list of the user's snippets is taken as the sign that sign-in has
			// finished.
			Ui.WaitFor(() => window.UserContributedSnippets != null, "sign-in");
			// Dialogs from sign-in are dropped so later checks, such as the empty list after a
			// download, see only the test's own dialogs; the lock is the one the timer takes.
			lock (Ui.Shown) Ui.Shown.Clear();
			return window;
		}

		[Fact]
		public void StartRegistersTheCommandsAndShowToolWindowShowsIt()
		{
			Ui.Run(() =>
			{
				using (MainForm vs = StartVisualStudio())
				{
					Assert.Equal(new[] { "CodeXchange", "Insert from CodeXchange", "Contribute to CodeXchange", "Connect to CodeXchange" },
						vs.Host.Commands.Select(c => c.Text));
					// Before sign-in, Insert is hidden and disabled, Contribute shows but is
					// disabled, and ShowToolWindow and Connect are both usable.
					Assert.Equal(new[] { true, true }, Status(vs, ShowToolWindow));
					Assert.Equal(new[] { false, false }, Status(vs, Insert));
					Assert.Equal(new[] { false, true }, Status(vs, Contribute));
					Assert.Equal(new[] { true, true }, Status(vs, Connect));

					CodeXChangeControl window = ToolWindowOf(vs);
					Assert.Null(window.Parent);
					vs.Host.Exec(vs.Host.FindCommand(ShowToolWindow));
					Assert.True(window.Visible);
					Assert.Same(vs, window.FindForm());
				}
			});
		}

		[Fact]
		public void ConnectSwitchesTheMenuAndFillsTheToolbox()
		{
			Ui.Run(() =>
			{
				// Publishes as demo through a separate service client before the host starts, so
				// the list loaded at sign-in already holds this snippet.
				CodeXchangeService service = new CodeXchangeService();
				service.SecurityHeaderValue = new SecurityHeader { Username = "demo", Password = "demo" };
				service.AddSnippet(Guid.Empty, Guid.Empty, "Toolbox " + Guid.NewGuid(), "toolbox code", "en-US", false, false);
				using (MainForm vs = StartVisualStudio())
				{
					CodeXChangeControl window = SignIn(vs);
					Assert.Equal(new[] { false, false }, Status(vs, Connect));
					Assert.Equal(new[] { true, true }, Status(vs, Insert));

					TreeNode tab = Ui.Field<TreeView>(vs, "m_Toolbox").Nodes["My CodeXchange Snippets"];
					// Each toolbox node carries a snippet's summary as text and its code as tag,
					// in the same order as the control's list.
					Assert.Equal(window.UserContributedSnippets.Select(s => s.Summary + "=" + s.Code),
						tab.Nodes.Cast<TreeNode>().Select(n => n.Text + "=" + n.Tag));
					Assert.Contains("toolbox code", tab.Nodes.Cast<TreeNode>().Select(n => n.Tag));
				}
			});
		}

		[Fact]
		public void ContributePublishesTheEditorsSelection()
		{
			Ui.Run(() =>
			{
				using (MainForm vs = StartVisualStudio())
				{
					CodeXChangeControl window = SignIn(vs);
					string code = "contributed " + Guid.NewGuid();
					vs.Host.Document.Text = code + "\nrest of the file";
					vs.Host.Document.Select(0, 0);
					// With an empty selection Contribute stays visible but disabled; selecting the
					// first line enables it.
					Assert.Equal(new[] { false, true }, Status(vs, Contribute));
					vs.Host.Document.Select(0, code.Length);
					Assert.Equal(new[] { true, true }, Status(vs, Contribute));

					Ui.Answer("CodeXchange Snippet", f =>
					{
						Assert.Equal(code, ((SnippetAddForm)f).SourceCode);
						((SnippetAddForm)f).Summary = "Contributed";
						f.DialogResult = DialogResult.OK;
					});
					vs.Host.Exec(vs.Host.FindCommand(Contribute));
					Ui.AssertShown("CodeXchange Addin", "succesfully added");
					Assert.Contains(code, Ui.Field<Sand.Services.CodeXchange.API.CodeXchangeServiceLayer>(window, "CodeXchangeService")
						.GetMySnippets().Select(s => s.Code));
				}
			});
		}

		[Fact]
		public void InsertSearchesAndDownloadGoesBelowTheSelectionOrTellsWhyNot()
		{
			Ui.Run(() =>
			{
				using (MainForm vs = StartVisualStudio())
				{
					CodeXChangeControl window = SignIn(vs);
					// A dashless GUID gives a word no other snippet holds, so the first search
					// result is this snippet.
					string word = Guid.NewGuid().ToString("N");
					Ui.Field<Sand.Services.CodeXchange.API.CodeXchangeServiceLayer>(window, "CodeXchangeService")
						.PublishSnippet(Guid.Empty, Guid.Empty, "Insert " + word, "inserted();", "en-US", false, false);

					vs.Host.Exec(vs.Host.FindCommand(Insert));
					Assert.True(Ui.Field<Panel>(window, "pnlSearch").Visible);
					Ui.Field<TextBox>(window, "txtSearch").Text = word;
					Ui.Raise(Ui.Field<TextBox>(window, "txtSearch"), "OnKeyUp", new KeyEventArgs(Keys.Return));
					ListView results = Ui.Field<ListView>(window, "lvSnippets");
					results.Items[0].Selected = true;
					Ui.Raise(results, "OnClick", EventArgs.Empty);

					vs.Host.Document.Text = "first\nsecond";
					vs.Host.Document.Select(0, 5);
					Ui.Field<Button>(window, "btnDownload").PerformClick();
					// With the first five characters ("first") selected, the code goes in right
					// after them between two Environment.NewLine breaks, and the original line
					// break and "second" follow unchanged.
					Assert.Equal("first" + Environment.NewLine + "inserted();" + Environment.NewLine + "\nsecond", vs.Host.Document.Text);
					Assert.Empty(Ui.Shown);

					vs.Host.DocumentReadOnly = true;
					Ui.Field<Button>(window, "btnDownload").PerformClick();
					Ui.AssertShown("CodeXchange", "The active document is read-only");

					vs.Host.DocumentOpen = false;
					Ui.Field<Button>(window, "btnDownload").PerformClick();
					Ui.AssertShown("CodeXchange Addin", "No document openend in the IDE");
					// Only the read-only and no-document messages, so the successful download
					// showed none.
					Assert.Equal(2, Ui.Shown.Count);
				}
			});
		}
	}
}
