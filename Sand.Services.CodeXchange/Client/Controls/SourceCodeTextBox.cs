/*
 * Text box preset to multiple lines with a vertical scroll bar, for code.
 */
using System.Windows.Forms;

namespace Sand.Services.CodeXchange.Client.Controls
{
	public class SourceCodeTextBox : System.Windows.Forms.TextBox
	{

		public  SourceCodeTextBox()
		{
			this.Multiline = true;
			ScrollBars = ScrollBars.Vertical;
		}
	}
}
