using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Sand.Services.CodeXchange.Client;
using Xunit;

namespace CodeXchange.Tests
{
	[Collection("Client")]
	public class SignInTests
	{
		[Fact]
		public void ConnectWithSavedLoginShowsStatsAndMySnippets()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("alice", "wonderland"))
				{
					window.WaitConnected(1);
					string summary = "alice-connect-" + Guid.NewGuid();
					window.Publish(summary, "int x = 1;", false);
					window.Click("btnRefresh");
					window.WaitConnected(2);
					Assert.Contains(summary, window.MySnippets());
					Assert.Equal("03", window.Field<Label>("lbUsers").Text);
					Assert.NotEqual("0", window.Field<Label>("lbSnippets").Text);
					Assert.Contains("Connected!", window.Field<Label>("lbStatus").Text);
					Assert.True(window.Control.IsConnected);
				}
			});
		}
	}
}
