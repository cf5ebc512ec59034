using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Sand.Services.CodeXchange.Client
{
	/// <summary>
	/// Declares operating system constants, structures and functions.
	/// </summary>
	internal sealed class Interop
	{
	    /// <summary>
	    /// Passed by ref, so each call overwrites this shared field with the flags the system
	    /// returns; its starting value is not read back.
	    /// </summary>
	    private static uint uConnection = 0x20;

		/// <summary>
		/// Prevents a new instance of the <see cref="Interop"/> class from being created.
		/// </summary>
		private Interop()
		{
		}

		/// <summary>
		/// Retrieves a value indicating whether the Os has a connection to Internet
		/// </summary>
		public static bool HasInternetConnection 
		{
		        // Reports the state the operating system records and does not contact any server,
		        // so true does not prove the service can be reached.
		        get  
		        {
		            return(InternetGetConnectedState(ref uConnection, 0));
		        }
		}

		/// <summary>
		/// Retrieves the connected state of the local system.
		/// </summary>
		[DllImport("wininet.dll")]
		public static extern bool InternetGetConnectedState(ref uint connected, uint reserved);

		// Sends the specified message to a window or windows. The SendMessage function 
		// calls the window procedure for the specified window and does not return until 
		// the window procedure has processed the message.
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam);
	}
}
