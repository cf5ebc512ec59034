using System.Windows.Forms;

using Sand.Services.CodeXchange.Client.CodeXchangeService;

namespace Sand.Services.CodeXchange.Client.Controls
{
	/// <summary>
	/// List of snippets in details view, one SnippetListViewItem per snippet.
	/// </summary>
	public class SnippetListView : ListView
	{
		public SnippetListView()
		{
			this.View = View.Details;
			this.Columns.Add("Summary", 440, HorizontalAlignment.Left);
		}

		public Snippet[] Snippets
		{
			set
			{
				foreach (Snippet snippet in value)
					this.Items.Add(new SnippetListViewItem(snippet));
			}
		}
	}
}
