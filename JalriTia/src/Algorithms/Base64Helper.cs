using System;
using System.Text;

namespace JalriTia.Algorithms
{
	/// <summary>
	/// about Base64 encoding
	/// </summary>
	public static class Base64Helper
	{
		/// <summary>
		/// Base64 of the text's bytes in the given encoding, with the URL-safe alphabet ('-' and
		/// '_' for '+' and '/') and no '=' padding.
		/// </summary>
		public static string EncodeBase64UrlSafe(Encoding encoding, string source)
		{
			return Convert.ToBase64String(encoding.GetBytes(source ?? String.Empty))
				.TrimEnd('=').Replace('+', '-').Replace('/', '_');
		}
	}
}
