// Stand-in for Visual Studio (see README): loads the CodeXchange package the way the IDE does.
using System;
using System.Threading;
using System.Windows.Forms;

namespace VisualStudioStandIn
{
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// As the IDE does, an add-in's failure is reported and the IDE goes on.
			Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "Visual Studio", MessageBoxButtons.OK, MessageBoxIcon.Error);
			Application.Run(new MainForm(typeof(CodeXchange.CodeXchangeVS2010Addin.CodeXchangeVS2010AddinPackage)));
		}
	}
}
