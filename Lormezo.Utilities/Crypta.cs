using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Lormezo.Utilities
{
	// Symmetric encryption of the proxy password in the settings: AES with a key derived from a key text, the IV before the cipher text, Base64.
	public static class Crypta
	{
		// The key of values the caller stores without a key of its own.
		static readonly string ApplicationKey = typeof(Crypta).FullName;

		static Aes CreateAes(string key)
		{
			Aes aes = Aes.Create();
			using (SHA256 sha = SHA256.Create())
				aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
			return aes;
		}

		public static string Encrypt(string text, string key)
		{
			using (Aes aes = CreateAes(key))
			{
				byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
				byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
				return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
			}
		}

		// An empty setting (no password saved yet) gives an empty password.
		public static string Decrypt(string text, string key)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;
			byte[] data = Convert.FromBase64String(text);
			using (Aes aes = CreateAes(key))
			{
				aes.IV = data.Take(aes.BlockSize / 8).ToArray();
				byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, aes.IV.Length, data.Length - aes.IV.Length);
				return Encoding.UTF8.GetString(plain);
			}
		}

		public static SecureString DecryptString(string text)
		{
			SecureString secure = new SecureString();
			foreach (char c in Decrypt(text, ApplicationKey))
				secure.AppendChar(c);
			secure.MakeReadOnly();
			return secure;
		}

		public static string ToInsecureString(SecureString secure)
		{
			IntPtr ptr = Marshal.SecureStringToBSTR(secure);
			try
			{
				return Marshal.PtrToStringBSTR(ptr);
			}
			finally
			{
				Marshal.ZeroFreeBSTR(ptr);
			}
		}
	}
}
