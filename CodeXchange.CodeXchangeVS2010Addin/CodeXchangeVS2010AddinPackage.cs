/*
 * Visual Studio package that connects four CodeXchange menu commands to one tool window hosting
 * the CodeXchange client control. Initialize creates the tool window, registers the commands, then
 * subscribes to the control's connected and snippet-download events, because every handler reaches
 * the control through toolwndCodeXchange. A status callback shows or enables commands based on the
 * control's connection state and the editor selection. An execute callback shows the window,
 * connects, contributes the selected text, or switches to search. Downloaded snippets are inserted
 * into the active document under one undo unit, and on connection the user's own snippets are
 * added to the toolbox.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Microsoft.Win32;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using Sand.Services.CodeXchange.Client;
using Sand.Services.CodeXchange.Client.CodeXchangeService;
using System.Windows.Forms;


namespace CodeXchange.CodeXchangeVS2010Addin
{
    /// <summary>
    /// Registers the package, its product info from resource strings 110 and 112, the menu resource
    /// and the tool window type, and ties this class to its registration GUID.
    /// </summary>
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [InstalledProductRegistration("#110", "#112", "1.0", IconResourceID = 400)] 
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [ProvideToolWindow(typeof(CodeXchangeToolWindow))]
    [Guid(GuidList.guidCodeXchangeVS2010AddinPkgString)]
    public sealed class CodeXchangeVS2010AddinPackage : Package
    {
        /// <summary>
        /// References to the four registered commands, which all share the same execute, change and
        /// status handlers.
        /// </summary>
        private OleMenuCommand menuShowToolWin = null;
        private OleMenuCommand menuInsertFromCodeXchange = null;
        private OleMenuCommand menuContributeToCodeXchange = null;
        private OleMenuCommand menuConnectToCodeXchange = null;

        /// <summary>
        /// Single tool window created in Initialize; every command and event handler reaches the
        /// client control through it, so it must be set before any of them can run.
        /// </summary>
        private CodeXchangeToolWindow toolwndCodeXchange = null;



        /// <summary>
        /// Only traces, because Visual Studio services are not available until the package is
        /// sited, so all setup happens in Initialize.
        /// </summary>
        public CodeXchangeVS2010AddinPackage()
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering constructor for: {0}", this.ToString()));
        }



        private void CreateToolWindow()
        {
            // Instance ID 0 with create set to true returns the one window, creating it on first
            // use.
            this.toolwndCodeXchange = this.FindToolWindow(typeof(CodeXchangeToolWindow), 0, true) as CodeXchangeToolWindow;
            // A missing window or frame aborts Initialize with an exception, so menus and events
            // are never wired to a null window.
            if ((null == this.toolwndCodeXchange) || (null == this.toolwndCodeXchange.Frame))
            {
                throw new NotSupportedException(Resources.CanNotCreateWindow);
            }
        }

        private void ShowToolWindow()
        {
            IVsWindowFrame windowFrame = (IVsWindowFrame)this.toolwndCodeXchange.Frame;
            // A failing HRESULT from Show is turned into an exception.
            ErrorHandler.ThrowOnFailure(windowFrame.Show());
        }

        private void ExecuteMenuCommandCallback(object sender, EventArgs e)
        {
            // All four commands share this handler and are told apart by command ID; the checks
            // are independent ifs, and each ID matches at most one of them.
            OleMenuCommand menuCommand = sender as OleMenuCommand;
            if (null != menuCommand)
            {            
                // Show the CodeXchange toolwindow
                if (menuCommand.CommandID.ID == PkgCmdIDList.cmdidCodeXchange)
                {
                    this.ShowToolWindow();
                }

                // Connect to CodeXchange
                if (menuCommand.CommandID.ID == PkgCmdIDList.cmdidConnectToCodeXchange)
                {
                    // Connecting is skipped when the control already reports a connection.
                    if (!this.toolwndCodeXchange.CodeXchange.IsConnected)
                        this.toolwndCodeXchange.CodeXchange.Connect();
                }

                // Contribute the selected code snippet to CodeXchange
                if (menuCommand.CommandID.ID == PkgCmdIDList.cmdidContributeToCodeXchange)
                {
                    // The text comes from the focused editor view and is empty when there is none;
                    // the status callback keeps this command disabled in that case.
                    string selectedCode = this.GetSelectedText();
                    this.toolwndCodeXchange.CodeXchange.AddCodeSnippet(selectedCode);                   
                }


                // Switch the tool window to CodeXchange search
                if (menuCommand.CommandID.ID == PkgCmdIDList.cmdidInsertFromCodeXchange)
                {
                    // The window is shown first so the search mode is visible; a downloaded
                    // snippet comes back through the SnippetDownload event handled in
                    // CodeXchange_SnippetDownload.
                    ShowToolWindow();
                    this.toolwndCodeXchange.CodeXchange.SwitchToSearchMode();
                }
            }
        }

        private void ChangeCallback(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Before Query Callback for all command. It sets the enable key
        /// for the command to true enabling all command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeforeStatusQueryCallback(object sender, EventArgs e)
        {
            // Runs whenever Visual Studio queries a command's state, so the results follow the
            // current connection state and selection.
            OleMenuCommand menuCommand = sender as OleMenuCommand;
            if (null != menuCommand)
            {
                // enabled always
                if (menuCommand.CommandID.ID == PkgCmdIDList.cmdidCodeXchange)
                {
                    menuCommand.Enabled = true;
                }

                // Insert from CodeXchange should only be visible if we're connected to CodeXchange
                if (menuCommand.CommandID.ID == PkgCmdIDList.cmdidInsertFromCodeXchange)
                {                  
                    // Insert and Connect are complementary: while connected, Insert is shown and
                    // enabled and Connect is hidden; while disconnected, the reverse.
                    menuCommand.Enabled = menuCommand.Visible = this.toolwndCodeXchange.CodeXchange.IsConnected;                    
                }

                // Connect to CodeXchange should only be visible if we're NOT connected to CodeXchange
                if (menuCommand.CommandID.ID == PkgCmdIDList.cmdidConnectToCodeXchange)
                {
                    menuCommand.Enabled = menuCommand.Visible = !this.toolwndCodeXchange.CodeXchange.IsConnected;
                }

                // Contribute to CodeXchange should only be enabled if we're connected to CodeXchange and the user has
                // selected some text from the code editor.
                if (menuCommand.CommandID.ID == PkgCmdIDList.cmdidContributeToCodeXchange)
                {
                    if (this.toolwndCodeXchange.CodeXchange.IsConnected)
                    {
                        // The selection is read only when connected; for example, connected with
                        // nothing selected gives an empty string of length 0, so the command is
                        // disabled.
                        string selectedCode = this.GetSelectedText();
                        if (selectedCode.Length > 0)
                            menuCommand.Enabled = true;
                        else
                            menuCommand.Enabled = false;
                    }
                    else
                    {
                        menuCommand.Enabled = false;
                    }
                }
            }
        }

        public string GetSelectedText()
        {
            IVsTextManager txtMgr = (IVsTextManager)GetService(typeof(SVsTextManager));
            IVsTextView vTextView = null;
            string selectedText = string.Empty;           
            // A value of 1 asks only for the view that has focus, and the null buffer means no
            // buffer filter; with no such view, vTextView stays null and an empty string is
            // returned.
            int mustHaveFocus = 1;
            txtMgr.GetActiveView(mustHaveFocus,null, out vTextView);
            if (vTextView == null)
                return string.Empty;
            vTextView.GetSelectedText(out selectedText);
            return selectedText;
        }

        /// <summary>
        /// Sets up the menus with there handlers
        /// </summary>
        private void SetupMenus()
        {
            OleMenuCommandService mcs =
                this.GetService(typeof(IMenuCommandService)) as OleMenuCommandService;

            // Without the command service, none of the commands are registered.
            if (null != mcs)
            {
                // Create the commands
                CommandID cmd = null;

                // Each command is identified by the shared command-set GUID plus its ID from
                // PkgCmdIDList.
                cmd =
                    new CommandID(GuidList.guidCodeXchangeVS2010AddinCmdSet, (int)PkgCmdIDList.cmdidCodeXchange);
                this.menuShowToolWin =
                    new OleMenuCommand(new EventHandler(ExecuteMenuCommandCallback), new EventHandler(ChangeCallback), new EventHandler(BeforeStatusQueryCallback), cmd);
                mcs.AddCommand(menuShowToolWin);

                cmd =
                    new CommandID(GuidList.guidCodeXchangeVS2010AddinCmdSet, (int)PkgCmdIDList.cmdidInsertFromCodeXchange);
                this.menuInsertFromCodeXchange =
                    new OleMenuCommand(new EventHandler(ExecuteMenuCommandCallback), new EventHandler(ChangeCallback), new EventHandler(BeforeStatusQueryCallback), cmd);
                mcs.AddCommand(menuInsertFromCodeXchange);

                cmd =
                  new CommandID(GuidList.guidCodeXchangeVS2010AddinCmdSet, (int)PkgCmdIDList.cmdidContributeToCodeXchange);
                this.menuContributeToCodeXchange =
                    new OleMenuCommand(new EventHandler(ExecuteMenuCommandCallback), new EventHandler(ChangeCallback), new EventHandler(BeforeStatusQueryCallback), cmd);
                mcs.AddCommand(menuContributeToCodeXchange);

                cmd =
                  new CommandID(GuidList.guidCodeXchangeVS2010AddinCmdSet, (int)PkgCmdIDList.cmdidConnectToCodeXchange);
                this.menuConnectToCodeXchange=
                    new OleMenuCommand(new EventHandler(ExecuteMenuCommandCallback), new EventHandler(ChangeCallback), new EventHandler(BeforeStatusQueryCallback), cmd);
                mcs.AddCommand(menuConnectToCodeXchange);

            }
        }


        private void ShowNoDocumentOnIDEError()
        {
            // Shown both when no document is active and when the active document's selection is
            // not a text selection.
            System.Windows.Forms.MessageBox.Show("No document openend in the IDE.\n\nPlease select a document prior downloading the snippet.", "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }


        /// <summary>
        /// Connect events to handlers
        /// </summary>
        private void ConnectEvents()
        {
            // Subscribes to the control that the tool window created, so this must run after
            // CreateToolWindow.
            this.toolwndCodeXchange.CodeXchange.SnippetDownload += CodeXchange_SnippetDownload;
            this.toolwndCodeXchange.CodeXchange.OnConnected += CodeXchange_OnConnected;
        }

        /// <summary>
        ///   The CodeXchange has connected to the webservice. Add the items that user contributed to the toolbox.
        /// </summary>
        void CodeXchange_OnConnected(object sender, EventArgs e)
        {           
            IVsToolbox toolBox = GetService(typeof(IVsToolbox)) as IVsToolbox;
            // Each user-contributed snippet becomes an item on the named toolbox tab, labelled by
            // its summary and carrying its code as plain text.
            foreach (Snippet snippet in this.toolwndCodeXchange.CodeXchange.UserContributedSnippets)
            {
                TBXITEMINFO[] info = new TBXITEMINFO[1];
                OleDataObject data = new OleDataObject();
                info[0].bstrText = snippet.Summary;
                // The don't-persist flag keeps these items from being saved with the toolbox, so
                // they last only for the current session.
                info[0].dwFlags = (uint)__TBXITEMINFOFLAGS.TBXIF_DONTPERSIST;
                data.SetText(snippet.Code, TextDataFormat.Text);
                toolBox.AddItem(data, info, "My CodeXchange Snippets");
            }
        }
        


        /// <summary>
        /// The CodeXchange Snippet has been download. Let's insert it into the open document in the IDE.
        /// </summary>
        void CodeXchange_SnippetDownload(object sender, CodeXchangeSnippetEventArgs e)
        {
            // DTE supplies the active document and the undo context; the shell service is used
            // only for the read-only message.
            EnvDTE80.DTE2 visualStudio = GetService(typeof(Microsoft.VisualStudio.Shell.Interop.SDTE)) as EnvDTE80.DTE2;
            IVsUIShell uiShell = GetService(typeof(SVsUIShell)) as IVsUIShell;

            // A read-only document gets the read-only message; a missing document, or one without
            // a text selection, gets the no-document message.
            if (visualStudio.ActiveDocument != null)
            {
                if (!visualStudio.ActiveDocument.ReadOnly)
                {
                    EnvDTE.TextSelection sel = visualStudio.ActiveDocument.Selection as EnvDTE.TextSelection;
                    if (sel != null)
                    {

                            try
                            {
                                // Any undo context that is already open is closed first, so the
                                // Open call below starts a fresh one and the insert and reformat
                                // become a single undo step.
                                if (visualStudio.UndoContext.IsOpen)
                                    visualStudio.UndoContext.Close();

                                visualStudio.UndoContext.Open("Snippet inserted from CodeXchange", true);
                                // Both edit points start at the selection; the snippet is inserted
                                // at the bottom point, so the selected text stays and the snippet
                                // follows it.
                                EnvDTE.EditPoint top = sel.TopPoint.CreateEditPoint();
                                EnvDTE.EditPoint bottom = sel.BottomPoint.CreateEditPoint();
                                // For example, code "x = 1;" is inserted as a newline, then x =
                                // 1;, then a newline, which puts the snippet on its own lines.
                                bottom.Insert(System.Environment.NewLine + e.Snippet.Code + System.Environment.NewLine);

                                // The points then move to the document start and end, so
                                // SmartFormat reformats the whole document, not only the inserted
                                // text.
                                bottom.StartOfDocument();
                                top.EndOfDocument();
                                bottom.SmartFormat(top);

                                visualStudio.UndoContext.Close();
                            }
                            catch (Exception ex)
                            {
                                // Any failure during insertion is reported to the user instead of
                                // reaching the shell, and the undo context is not left open.
                                if (visualStudio.UndoContext.IsOpen)
                                    visualStudio.UndoContext.Close();
                                // Only the exception message is shown to the user; the exception
                                // is not rethrown.
                                System.Windows.Forms.MessageBox.Show("Could not insert code snippet .The error message was : " + ex.Message, "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                    }
                    else
                    {
                        ShowNoDocumentOnIDEError();
                    }
                }
                else
                {
                    // The box only reports the read-only state, so an empty GUID is passed and the
                    // returned button result is not used.
                    Guid guid = Guid.Empty;
                    int result = 0;
                    uiShell.ShowMessageBox(0, ref guid, "CodeXchange", "Could not insert code snippet. The active document is read-only", string.Empty, 0, OLEMSGBUTTON.OLEMSGBUTTON_OK, OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_FIRST, OLEMSGICON.OLEMSGICON_CRITICAL, 0, out result);
                }
            }
            else
            {
                ShowNoDocumentOnIDEError();
            }
        }


        #region Overridden Package Implementation

        /////////////////////////////////////////////////////////////////////////////
        // Overriden Package Implementation
        #region Package Members

        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering Initialize() of: {0}", this.ToString()));
            base.Initialize();
            // The tool window is created before the menus and events are wired, because the
            // callbacks and ConnectEvents use it.
            this.CreateToolWindow();
            this.SetupMenus();
            this.ConnectEvents();
        }

        #endregion
        #endregion
    }
}
