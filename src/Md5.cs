using System.Security.Cryptography;
using System.Text;

public class Md5
{
	/// <summary>
	/// The MD5 of the string's UTF-8 bytes as 32 lowercase hex digits; the score server checks a score with it.
	/// </summary>
	public static string Md5Sum(string strToEncrypt)
	{
		byte[] hashBytes = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(strToEncrypt));
		StringBuilder hashString = new StringBuilder();
		foreach (byte b in hashBytes) hashString.Append(b.ToString("x2"));
		return hashString.ToString();
	}
}
