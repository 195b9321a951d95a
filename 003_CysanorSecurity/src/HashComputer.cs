/*
 * Computes MD5 hashes of a string, a byte array or a whole stream with a fixed prefix placed in
 * front, and returns them as lowercase hex. The string overload hashes the UTF-8 bytes of the
 * prefix plus the text, which gives the same result as the byte overload on the text's UTF-8
 * bytes.
 */
using System.Linq;
using System.Security.Cryptography;
using System;
using System.IO;
using System.Text;

namespace Cysanor.Security
{
	public class HashComputer
	{
		private const string PREFIX = "c815Eb21"; // Dummy string, just used to ensure we don't get the same hash as platforms relying on plain MD5

		public string ComputeHash (string plaintext)
		{
			return _computeHash (MD5.Create (), PREFIX+plaintext);
		}

		private string _computeHash(HashAlgorithm hashAlgorithm, string plaintext)
		{
			return _computeHash (hashAlgorithm, Encoding.UTF8.GetBytes (plaintext));
		}

		public string ComputeHash (Stream plainStream)
		{
			// Reads Length bytes from the current position and then rewinds to 0, so the stream
			// must be seekable.
			byte[] plaintext = new byte[plainStream.Length];
			plainStream.Read (plaintext, 0, plaintext.Length);
			plainStream.Position = 0;
			return ComputeHash (plaintext);
		}

		public string ComputeHash (byte[] plainBytes)
		{
			byte[] prefix = Encoding.UTF8.GetBytes (PREFIX);
			byte[] hashable = prefix.Concat (plainBytes).ToArray();

			return _computeHash (MD5.Create (), hashable);
		}

		private string _computeHash(HashAlgorithm hashAlgorithm, byte[] plainBytes)
		{
			byte[] hashInBytes = hashAlgorithm.ComputeHash (plainBytes);
			(hashAlgorithm as IDisposable)?.Dispose();

			// Convert each byte to hexadecimal value
			StringBuilder sb = new StringBuilder ();
			// The "x2" format gives two lowercase hex digits per byte, so the 16-byte MD5 digest
			// becomes a 32-character string.
			foreach (byte singleByte in hashInBytes)
				sb.Append (singleByte.ToString ("x2"));
			return sb.ToString ();
		}
	}
}
