using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace JalriTia.Algorithms
{
	/// <summary>
	/// about MD5 algorithm
	/// </summary>
	public static class MD5Helper
	{
		/// <summary>
		/// make the MD5 hash of the UTF-8 bytes, as 32 lowercase hex characters
		/// </summary>
		public static string ComputeMD5Hash(string stringToHash)
		{
			using (var md5 = MD5.Create())
			{
				byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(stringToHash ?? String.Empty));
				return string.Join("", bytes.Select(item => item.ToString("x2")));
			}
		}
	}
}
