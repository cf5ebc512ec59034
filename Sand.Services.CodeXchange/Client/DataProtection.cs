using System;
using System.Security.Cryptography;
using System.Text;

namespace Sand.Services.CodeXchange.Client
{
	/// <summary>
	/// Encrypts the saved user information with the system's data protection, kept as Base64
	/// text. A null or empty value passes through unchanged, since an unset setting reads as null.
	/// </summary>
	public sealed class DataProtection
	{
		public enum Store
		{
			User
		}

		private DataProtection() {}

		public static string Encrypt(string data, Store store)
		{
			if (data == null || data.Length == 0)
				return data;
			byte[] secret = ProtectedData.Protect(Encoding.UTF8.GetBytes(data), null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(secret);
		}

		public static string Decrypt(string data, Store store)
		{
			if (data == null || data.Length == 0)
				return data;
			byte[] plain = ProtectedData.Unprotect(Convert.FromBase64String(data), null, DataProtectionScope.CurrentUser);
			return Encoding.UTF8.GetString(plain);
		}
	}
}
