using System;

namespace Sand.Services.CodeXchange.Client
{
    /// <summary>
    /// Handles CodeXChangeControl.SnippetDownload: the snippet to insert is in the arguments.
    /// </summary>
    public delegate void CodeXchangeDownloadSnippetEventHandler(object sender, CodeXchangeSnippetEventArgs e);

    /// <summary>
    /// EventArgs that packages up a snippet.
    /// </summary>
    public class CodeXchangeSnippetEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction and exposed read-only; a null snippet is stored as given.
        /// </summary>
        private CodeXchangeService.Snippet _snippet;

        public CodeXchangeSnippetEventArgs(CodeXchangeService.Snippet snippet)
        {
            _snippet = snippet;
        }

        public CodeXchangeService.Snippet Snippet
        {
            get { return _snippet; }
        }
    }
}
