using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using Sand.Services.CodeXchange.Client;
using System.Windows.Forms;

namespace CodeXchange.CodeXchangeVS2010Addin
{
    /// <summary>
    /// This GUID identifies the window so the shell can keep its docking position between sessions.
    /// </summary>
    [Guid(GuidList.guidToolWindowPersistanceString)]
    public class CodeXchangeToolWindow : ToolWindowPane
    {
        private CodeXChangeControl _control = null;

        /// <summary>
        /// Standard constructor for the tool window.
        /// </summary>
        public CodeXchangeToolWindow() :
            base(null)
        {
            // Set the window title reading it from the resources.
            this.Caption = Resources.ToolWindowTitle;
            // Set the image that will appear on the tab of the window frame
            // when docked with an other window
            // The resource ID correspond to the one defined in the resx file
            // while the Index is the offset in the bitmap strip. Each image in
            // the strip being 16x16.
            this.BitmapResourceID = 301;
            // BitmapIndex is zero-based, so 1 selects the second 16x16 image in the strip.
            this.BitmapIndex = 1;
            // The control is created once with the pane and lives as long as the pane, so the
            // package always sees the same connection state through the CodeXchange property.
            _control = new CodeXChangeControl();
        }

        /// <summary>
        /// This property returns the handle to the user control that should
        /// be hosted in the Tool Window.
        /// </summary>
        override public IWin32Window Window
        {
            // The shell hosts whatever this returns; the same control instance is exposed through
            // the CodeXchange property.
            get { return _control; }
        }

        /// <summary>
        /// Gives accesss to the codeXchange control
        /// </summary>
        public CodeXChangeControl CodeXchange { get { return _control; } }
    }
}
