// Part of the Visual Studio stand-in (see README): the host's side of a VS package. It creates
// the package, sites it with the services the add-in asks for, reads its command table and
// drives its commands through the package's IOleCommandTarget.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Threading;

namespace VisualStudioStandIn
{
	public class VisualStudioHost : Microsoft.VisualStudio.OLE.Interop.IServiceProvider
	{
		/// <summary>A button of the package's command table.</summary>
		public class Command
		{
			public Guid Group;
			public uint ID;
			public string Text;
		}

		private readonly Dictionary<Guid, object> m_Services = new Dictionary<Guid, object>();
		private readonly Control m_ToolWindowParent;
		private readonly TreeView m_Toolbox;
		private bool m_UndoContextOpen = false;

		/// <summary>The editor's one document: its text, whether one is open, whether it is read-only.</summary>
		public readonly TextBox Document;
		public bool DocumentOpen = false;
		public bool DocumentReadOnly = false;
		public readonly JoinableTaskContext JoinableTaskContext;
		public readonly Package Package;
		public readonly List<Command> Commands = new List<Command>();

		/// <summary>
		/// Runs on the UI thread, with a WindowsFormsSynchronizationContext installed.
		/// </summary>
		public VisualStudioHost(TextBox document, TreeView toolbox, Control toolWindowParent, Type packageType)
		{
			Document = document;
			m_Toolbox = toolbox;
			m_ToolWindowParent = toolWindowParent;
			JoinableTaskContext = new JoinableTaskContext();

			m_Services[typeof(SVsActivityLog).GUID] = new Members {
				{ "LogEntry", a => 0 } }.Fake<IVsActivityLog>();
			m_Services[typeof(SVsTaskSchedulerService).GUID] = new Members {
				{ "GetAsyncTaskContext", a => JoinableTaskContext } }.Fake<IVsTaskSchedulerService>(typeof(IVsTaskSchedulerService2));
			m_Services[typeof(SVsUIShell).GUID] = new Members {
				{ "CreateToolWindow", CreateToolWindow }, { "ShowMessageBox", ShowMessageBox } }.Fake<IVsUIShell>();
			m_Services[typeof(SVsTextManager).GUID] = new Members { { "GetActiveView", GetActiveView } }.Fake<IVsTextManager>();
			m_Services[typeof(IVsToolbox).GUID] = new Members { { "AddItem", AddToolboxItem } }.Fake<IVsToolbox>();
			m_Services[typeof(SDTE).GUID] = CreateDTE();

			ReadCommandTable(packageType);
			Package = (Package)Activator.CreateInstance(packageType);
			((IVsPackage)Package).SetSite(this);
		}

		public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
		{
			object service;
			ppvObject = IntPtr.Zero;
			if (!m_Services.TryGetValue(guidService, out service))
				return unchecked((int)0x80004002); // E_NOINTERFACE
			ppvObject = Marshal.GetIUnknownForObject(service);
			return 0;
		}

		#region Commands
		/// <summary>
		/// The buttons of the command table that the package names in ProvideMenuResource.
		/// </summary>
		private void ReadCommandTable(Type packageType)
		{
			ProvideMenuResourceAttribute menu = (ProvideMenuResourceAttribute)Attribute.GetCustomAttribute(packageType, typeof(ProvideMenuResourceAttribute));
			XmlDocument table = new XmlDocument();
			table.Load(packageType.Assembly.GetManifestResourceStream(menu.ResourceID));
			XmlNamespaceManager ns = new XmlNamespaceManager(table.NameTable);
			ns.AddNamespace("v", table.DocumentElement.NamespaceURI);
			foreach (XmlElement button in table.SelectNodes("//v:Buttons/v:Button", ns))
			{
				XmlElement group = (XmlElement)table.SelectSingleNode(string.Format("//v:GuidSymbol[@name='{0}']", button.GetAttribute("guid")), ns);
				XmlElement id = (XmlElement)group.SelectSingleNode(string.Format("v:IDSymbol[@name='{0}']", button.GetAttribute("id")), ns);
				Command command = new Command();
				command.Group = new Guid(group.GetAttribute("value"));
				command.ID = Convert.ToUInt32(id.GetAttribute("value"), 16);
				command.Text = button.SelectSingleNode("v:Strings/v:ButtonText", ns).InnerText;
				Commands.Add(command);
			}
		}

		/// <summary>
		/// Asks the package whether a command is enabled and visible, as a menu does when it opens.
		/// </summary>
		public void QueryStatus(Command command, out bool enabled, out bool visible)
		{
			OLECMD[] cmd = new OLECMD[] { new OLECMD() };
			cmd[0].cmdID = command.ID;
			((IOleCommandTarget)Package).QueryStatus(ref command.Group, 1, cmd, IntPtr.Zero);
			enabled = (cmd[0].cmdf & (uint)OLECMDF.OLECMDF_ENABLED) != 0;
			visible = (cmd[0].cmdf & (uint)OLECMDF.OLECMDF_INVISIBLE) == 0;
		}

		public void Exec(Command command)
		{
			((IOleCommandTarget)Package).Exec(ref command.Group, command.ID, 0, IntPtr.Zero, IntPtr.Zero);
		}

		public Command FindCommand(uint id)
		{
			return Commands.Find(c => c.ID == id);
		}
		#endregion

		#region Shell
		private object CreateToolWindow(object[] a)
		{
			WindowPane pane = (WindowPane)a[2];
			string caption = (string)a[7];
			a[9] = new Members {
				{ "Show", x => ShowToolWindow(pane, caption) },
				{ "SetProperty", x => 0 },
				{ "Advise", x => { x[1] = 1u; return 0; } } }.Fake<IVsWindowFrame>(typeof(IVsWindowFrame2));
			return 0;
		}

		private int ShowToolWindow(WindowPane pane, string caption)
		{
			Control window = (Control)pane.Window;
			if (window.Parent != m_ToolWindowParent)
			{
				window.Dock = DockStyle.Fill;
				m_ToolWindowParent.Controls.Add(window);
				m_ToolWindowParent.Text = caption;
			}
			m_ToolWindowParent.Visible = true;
			window.BringToFront();
			return 0;
		}

		private object ShowMessageBox(object[] a)
		{
			MessageBoxIcon icon = (OLEMSGICON)a[8] == OLEMSGICON.OLEMSGICON_CRITICAL ? MessageBoxIcon.Error : MessageBoxIcon.Information;
			a[10] = (int)MessageBox.Show((string)a[3], (string)a[2], MessageBoxButtons.OK, icon);
			return 0;
		}

		private object AddToolboxItem(object[] a)
		{
			System.Windows.Forms.IDataObject data = (System.Windows.Forms.IDataObject)a[0];
			TBXITEMINFO info = ((TBXITEMINFO[])a[1])[0];
			string tab = (string)a[2];
			TreeNode tabNode = m_Toolbox.Nodes[tab] ?? m_Toolbox.Nodes.Add(tab, tab);
			TreeNode item = tabNode.Nodes.Add(info.bstrText);
			item.Tag = data.GetData(DataFormats.Text);
			item.ToolTipText = (string)item.Tag;
			tabNode.Expand();
			return 0;
		}
		#endregion

		#region Editor
		/// <summary>
		/// The open document's view, seen by the text manager; none when no document is open, or
		/// when the view must have the focus and the tool window has it.
		/// </summary>
		private object GetActiveView(object[] a)
		{
			bool mustHaveFocus = (int)a[0] != 0;
			a[2] = !DocumentOpen || (mustHaveFocus && m_ToolWindowParent.ContainsFocus) ? null : new Members {
				{ "GetSelectedText", x => { x[0] = Document.SelectedText; return 0; } } }.Fake<IVsTextView>();
			return 0;
		}

		private DTE2 CreateDTE()
		{
			Members undo = new Members {
				{ "get_IsOpen", a => m_UndoContextOpen },
				{ "Open", a => { m_UndoContextOpen = true; return null; } },
				{ "Close", a => { m_UndoContextOpen = false; return null; } } };
			UndoContext undoContext = undo.Fake<UndoContext>();
			return new Members {
				{ "get_ActiveDocument", a => DocumentOpen ? CreateDocument() : null },
				{ "get_UndoContext", a => undoContext } }.Fake<DTE2>();
		}

		/// <summary>
		/// The selection's end is taken from the selected text: Mono's TextBox overcounts
		/// SelectionLength when the selection ends with the text's last line break.
		/// </summary>
		private Document CreateDocument()
		{
			TextSelection selection = new Members {
				{ "get_TopPoint", a => CreatePoint(Document.SelectionStart) },
				{ "get_BottomPoint", a => CreatePoint(Document.SelectionStart + Document.SelectedText.Length) } }.Fake<TextSelection>();
			return new Members {
				{ "get_ReadOnly", a => DocumentReadOnly },
				{ "get_Selection", a => selection } }.Fake<Document>();
		}

		private VirtualPoint CreatePoint(int offset)
		{
			return new Members { { "CreateEditPoint", a => CreateEditPoint(offset) } }.Fake<VirtualPoint>();
		}

		/// <summary>
		/// A position in the document's text that can insert there and move to either end.
		/// </summary>
		private EditPoint CreateEditPoint(int offset)
		{
			int[] position = new int[] { offset };
			return new Members {
				{ "Insert", a => {
					string text = (string)a[0];
					Document.Text = Document.Text.Insert(position[0], text);
					position[0] += text.Length;
					return null; } },
				{ "StartOfDocument", a => { position[0] = 0; return null; } },
				{ "EndOfDocument", a => { position[0] = Document.TextLength; return null; } },
				{ "SmartFormat", a => null } }.Fake<EditPoint>();
		}
		#endregion
	}
}
