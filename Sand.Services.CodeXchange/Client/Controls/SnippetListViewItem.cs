using System.Windows.Forms;

using Sand.Services.CodeXchange.Client.CodeXchangeService;

namespace Sand.Services.CodeXchange.Client.Controls
{
	/// <summary>
	/// A list row that shows a snippet's summary and keeps the snippet itself.
	/// </summary>
	public class SnippetListViewItem : ListViewItem
	{
		private Snippet m_Snippet;

		public SnippetListViewItem(Snippet snippet) : base(snippet.Summary)
		{
			m_Snippet = snippet;
		}

		public Snippet Snippet
		{
			get { return m_Snippet; }
		}

		/// <summary>
		/// The tooltip text: the summary.
		/// </summary>
		public override string ToString()
		{
			return m_Snippet.Summary;
		}
	}
}
