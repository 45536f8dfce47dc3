/*
 * Turns a string into the lowercase hexadecimal SHA1 or SHA256 digest of its encoded bytes, using
 * UTF-8 unless an encoding is given. Every exception is swallowed and reported as an empty string.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace JalriTia.Algorithms
{
	/// <summary>
	/// about SHA1 or SHA256 algorithms
	/// </summary>
	public static class SHAHelper
	{
		/// <summary>
		/// make the SHA1 hash
		/// </summary>
		public static string ComputeSHA1Hash(string stringToHash)
		{
			try
			{
				using (SHA1 sha1 = new SHA1Managed())
				{
					// BitConverter yields pairs like "AB-01", so stripping dashes and lowering
					// gives 40 hex characters for SHA1's 20 bytes.
					return BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(stringToHash)))
						.Replace("-", String.Empty).ToLower(); ;
				}
			}
			catch (Exception)
			{
				// A null input arrives here, since GetBytes throws on null.
				return String.Empty;
			}
		}

		/// <summary>
		/// make the SHA1 hash
		/// </summary>
		public static string ComputeSHA1Hash(string stringToHash, Encoding encoding)
		{
			try
			{
				using (SHA1 sha1 = new SHA1Managed())
				{
					// A null encoding also throws here and returns empty.
					return BitConverter.ToString(sha1.ComputeHash(encoding.GetBytes(stringToHash)))
						.Replace("-", String.Empty).ToLower(); ;
				}
			}
			catch (Exception)
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// make the SHA256 hash
		/// </summary>
		public static string ComputeSHA256Hash(string stringToHash)
		{
			try
			{
				using (var sha = SHA256.Create())
				{
					byte[] bytes = sha.ComputeHash(Encoding.UTF8.GetBytes(stringToHash));
					// x2 pads each byte to two lowercase digits, e.g. 10 becomes "0a", giving 64
					// characters.
					return string.Join("", bytes.Select(item => item.ToString("x2")));
				}
			}
			catch (Exception)
			{
				return String.Empty;
			}
		}

	}
}
