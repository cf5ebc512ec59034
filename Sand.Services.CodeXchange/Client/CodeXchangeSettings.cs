/*
 * Keeps the client's account, proxy and display options as named string values under
 * HKEY_LOCAL_MACHINE\SOFTWARE\CodeXchange, with each option exposed as a static property that goes
 * through the private Read and Write helpers. Getters parse the stored text and fall back to a
 * fixed default when the value is missing or does not parse. The user name and password pass
 * through DataProtection only while UserInformationEncrypted is true, but the proxy password
 * passes through it on every save. Read and Write report registry failures in a message box
 * instead of throwing.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Sand.Services.CodeXchange.Client
{
	public sealed class CodeXchangeSettings
	{ 
		#region properties
		public static string UserName
		{
			get
			{
				// UserInformationEncrypted is checked on every access, and stored values are not
				// re-encoded when it changes, so flipping the flag makes previously saved
				// credentials be read in the wrong mode; set it before writing UserName and
				// Password.
				string un = Read ( "CodeXchange_Username" );
				if ( UserInformationEncrypted )
					return DataProtection.Decrypt ( un, DataProtection.Store.User );
				else
					return un;
			}
			set
			{
				string un = value;
				if ( UserInformationEncrypted )
					un = DataProtection.Encrypt ( un, DataProtection.Store.User );
				Write ( "CodeXchange_Username", un );
			}
		}

		public static string Password
		{
			get
			{
				string p = Read ( "CodeXchange_Password" );
				if ( UserInformationEncrypted )
					return DataProtection.Decrypt ( p, DataProtection.Store.User );
				else
					return p;
			}
			set
			{
				string p = value;
				if ( UserInformationEncrypted )
					p = DataProtection.Encrypt ( p, DataProtection.Store.User );
				Write ( "CodeXchange_Password", p );
			}
		}

		public static bool PreviewCode
		{
			get
			{
				try
				{
					// Setters store value.ToString(), "True" or "False", which bool.Parse accepts;
					// a missing value makes Read return null, bool.Parse(null) throws, and the
					// catch returns false.
					return bool.Parse ( Read ( "CodeXchange_PreviewCode" ) );
				}
				catch
				{
					return false;
				}
			}
			set
			{
				Write ( "CodeXchange_PreviewCode", value.ToString() );
			}
		}

		public static bool UseProxy
		{
			get
			{
				try
				{
					return bool.Parse ( Read ( "CodeXchange_UseProxy" ) );
				}
				catch
				{
					return false;
				}
			}
			set
			{
				Write ( "CodeXchange_UseProxy", value.ToString() );
			}
		}

		public static bool UserInformationEncrypted
		{
			get
			{
				try
				{
					return bool.Parse ( Read ( "CodeXchange_UserInformationEncrypted" ) );
				}
				catch
				{
					return false;
				}
			}
			set
			{
				Write ( "CodeXchange_UserInformationEncrypted", value.ToString() );
			}
		}

		public static bool AutoLogin
		{
			get
			{
				try
				{
					return bool.Parse ( Read ( "CodeXchange_AutoLogin" ) );
				}
				catch
				{
					// Unlike the other flags, a missing or unreadable value means auto-login is
					// on.
					return true;
				}
			}
			set
			{
				Write ( "CodeXchange_AutoLogin", value.ToString() );
			}
		}

		public static bool UseIEProxySettings
		{
			get
			{
				try
				{
					return bool.Parse ( Read ( "CodeXchange_UseIEProxySettings" ) );
				}
				catch
				{
					return false;
				}
			}
			set
			{
				Write ( "CodeXchange_UseIEProxySettings", value.ToString() );
			}
		}

		public static bool BypassProxyOnLocal
		{
			get
			{
				try
				{
					return bool.Parse ( Read ( "CodeXchange_BypassProxyOnLocal" ) );
				}
				catch
				{
					return false;
				}
			}
			set
			{
				Write ( "CodeXchange_BypassProxyOnLocal", value.ToString() );
			}
		}

		public static string ProxyBypassList
		{
			get
			{
				// Returns null when the value has never been written; no default is substituted.
				return Read ( "CodeXchange_ProxyBypassList" );
			}
			set
			{
				// value.ToString() runs before Write's try block, so the assigned value must be
				// non-null.
				Write ( "CodeXchange_ProxyBypassList", value.ToString() );
			}
		}

		public static bool ProxyCustomCredentials
		{
			get
			{
				try
				{
					return bool.Parse ( Read ( "CodeXchange_ProxyCustomCredentials" ) );
				}
				catch
				{
					return false;
				}
			}
			set
			{
				Write ( "CodeXchange_ProxyCustomCredentials", value.ToString() );
			}
		}
		
		public static string ProxyAddress
		{
			get
			{
				return Read ( "CodeXchange_ProxyAddress" );
			}
			set
			{
				Write ( "CodeXchange_ProxyAddress", value.ToString() );
			}
		}

		public static int ProxyPort
		{
			get
			{
				try
				{
					// A missing or non-numeric value such as "abc" makes int.Parse throw, so the
					// port falls back to 8080.
					return int.Parse ( Read ( "CodeXchange_ProxyPort" ) );
				}
				catch
				{
					return 8080;
				}
			}
			set
			{
				Write ( "CodeXchange_ProxyPort", value.ToString() );
			}
		}

		public static string ProxyUser
		{
			get
			{
				return Read ( "CodeXchange_ProxyUser" );
			}
			set
			{
				Write ( "CodeXchange_ProxyUser", value.ToString() );
			}
		}

		public static string ProxyPassword
		{
			// Always kept encrypted, whatever UserInformationEncrypted says.
			get
			{
				string p = Read ( "CodeXchange_ProxyPassword" );
				try
				{
					return DataProtection.Decrypt ( p, DataProtection.Store.User );
				}
				catch
				{
					// Saved in clear text before it was encrypted; the next save encrypts it.
					return p;
				}
			}
			set
			{
				Write ( "CodeXchange_ProxyPassword", DataProtection.Encrypt ( value.ToString(), DataProtection.Store.User ) );
			}
		}

		public static int SecurityEnvironment
		{
			get
			{
				try
				{
					return int.Parse ( Read ( "CodeXchange_SecurityEnvironment" ) );
				}
				catch
				{
					return 0;
				}
			}
			set
			{
				Write ( "CodeXchange_SecurityEnvironment", value.ToString() );
			}
		}
		#endregion

		#region Registry Key Access Functions

		/// <summary>
		/// The settings live in the machine-wide hive, so all users of the machine share them, and
		/// saving needs rights to create or modify this key.
		/// </summary>
		private static RegistryKey baseRegistryKey = Registry.LocalMachine;
		private static string subKey = "SOFTWARE\\CodeXchange";

		private CodeXchangeSettings() {}

		/// <summary>
		/// Opens the subkey read-only and returns the value stored under the upper-cased name, or
		/// null if the key or value is missing; a non-string value fails the cast, which is shown
		/// in a message box and also yields null.
		/// </summary>
		private static string Read(string KeyName)
		{
			RegistryKey rk = baseRegistryKey;
			RegistryKey sk1 = rk.OpenSubKey(subKey);
			// If the RegistryKey exists, I get its value
			// or null is returned.
			if( sk1 == null )
			{
				return null;
			}
			else
			{
				try
				{
					return (string)sk1.GetValue(KeyName.ToUpper());
				}
				catch(Exception e)
				{
					ShowErrorMessage(e, "Reading registry " + KeyName.ToUpper());
					return null;
				}
				finally
				{
					sk1.Close();
				}
			}
		}

		/// <summary>
		/// Creates the subkey on first use and stores Value under the upper-cased name, returning
		/// true; any failure is shown in a message box and returns false, and the property setters
		/// ignore this result.
		/// </summary>
		private static bool Write(string KeyName,object Value)
		{
			try
			{
				// Setting
				RegistryKey rk = baseRegistryKey;
				// I have to use CreateSubKey
				// (create or open it if already exits), 
				// 'cause OpenSubKey open a subKey as read-only
				using (RegistryKey sk1 = rk.CreateSubKey(subKey))
					// Save the value
					sk1.SetValue(KeyName.ToUpper(), Value);

				return true;
			}
			catch(Exception e)
			{
				ShowErrorMessage(e, "Writing registry " + KeyName.ToUpper());
				return false;
			}
		}

		private static void ShowErrorMessage(Exception e, string Title)
		{
			MessageBox.Show(e.Message, Title
				, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion

	}
}
