/*
 * Encrypts a string or byte array with AES in CBC mode under a key derived from a password, and
 * decrypts it again. Encryption writes a new 16-byte salt, then a new 16-byte IV, then the
 * ciphertext to the output stream. Decryption reads those two headers back in that order and
 * decrypts the rest of the stream. Both directions share the key derivation and the AES setup, so
 * the decrypting instance must be built with the same key size as the encrypting one.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Cysanor.Security
{
	public class Cryptography
	{
		private const int
			BLOCK_SIZE = 128,
			IV_LENGTH = 16;

		private const CipherMode CIPHER_MODE = CipherMode.CBC;
		private const PaddingMode PADDING_MODE = PaddingMode.PKCS7;

		private const int SALT_SIZE = 16;

		private readonly int
			_keySize,
			_keyLength;

		public Cryptography(int keySize = 128)
		{
			_keySize = keySize;
			// The key size is in bits and the derived key is in bytes, so the default 128 gives a
			// 16-byte key and 256 gives a 32-byte key.
			_keyLength = _keySize / 8;
		}

		public void Encrypt(string plain, string password, Stream outputStream)
		{
			_encrypt(plain, password, outputStream, (bytes, cryptoStream) =>
			{
				using (StreamWriter streemWriter = new StreamWriter(cryptoStream))
					streemWriter.Write(bytes);
			});
		}

		public void EncryptBinary(byte[] plain, string password, Stream outputStream)
		{
			_encrypt(plain, password, outputStream, (bytes, cryptoStream) =>
			{
				using (BinaryWriter writer = new BinaryWriter(cryptoStream))
					writer.Write(bytes);
			});
		}

		private void _encrypt<T>(T plain, string password, Stream outputStream, Action<T, CryptoStream> writeToCryptoStream)
		{
			using (Aes aes = _instantiateAes())
			{
				// The random salt goes into the stream first so that decryption can derive the
				// same key from the password.
				var salt = new Rfc2898DeriveBytes(password, SALT_SIZE);
				outputStream.Write(salt.Salt, 0, SALT_SIZE);
				aes.Key = salt.GetBytes(_keyLength);
				(salt as IDisposable)?.Dispose();

				// Because each call makes a new IV, encrypting the same input twice gives
				// different output.
				aes.GenerateIV();
				outputStream.Write(aes.IV, 0, IV_LENGTH);

				// Memory stream required for UWP WriteByte support
				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (var encrypt = aes.CreateEncryptor(aes.Key, aes.IV))
					{
						using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encrypt, CryptoStreamMode.Write))
						{
							// When the callback disposes its writer, the crypto stream closes and
							// flushes the final padded block into the memory stream; without this,
							// ToArray would miss the last block.
							writeToCryptoStream(plain, cryptoStream);
							byte[] cryptBytes = memoryStream.ToArray();
							outputStream.Write(cryptBytes, 0, cryptBytes.Length);
						}
					}
				}
			}
		}

		public string Decrypt(Stream inputStream, string password)
		{
			return _decrypt(inputStream, password, cryptoStream =>
			{
				using (StreamReader streamReader = new StreamReader(cryptoStream))
					return streamReader.ReadToEnd();
			});
		}

		public byte[] DecryptBinary(Stream inputStream, string password)
		{
			return _decrypt(inputStream, password, cryptoStream =>
			{
				using (BinaryReader reader = new BinaryReader(cryptoStream))
				using (MemoryStream memoryStream = new MemoryStream())
				{
					byte[] buffer = new byte[4096];

					int count;
					while ((count = reader.Read(buffer, 0, buffer.Length)) != 0)
						memoryStream.Write(buffer, 0, count);

					return memoryStream.ToArray();
				}
			});
		}

		/// <summary>
		/// The salt and IV must be read before the crypto stream wraps the input, because it
		/// decrypts everything from the current position on.
		/// </summary>
		private T _decrypt<T>(Stream inputStream, string password, Func<CryptoStream, T> readFromCryptoStream)
		{
			byte[] saltBytes = new byte[SALT_SIZE];
			inputStream.Read(saltBytes, 0, SALT_SIZE);

			byte[] ivBytes = new byte[IV_LENGTH];
			inputStream.Read(ivBytes, 0, IV_LENGTH);

			using (Aes aes = _instantiateAes())
			{
				aes.IV = ivBytes;

				var salt = new Rfc2898DeriveBytes(password, saltBytes);
				aes.Key = salt.GetBytes(_keyLength);
				(salt as IDisposable)?.Dispose();

				using (var decrypt = aes.CreateDecryptor(aes.Key, aes.IV))
				{
					// Disposing the reader or the crypto stream also closes the input stream, so
					// the caller can't reuse it afterwards.
					using (CryptoStream cryptoStream = new CryptoStream(inputStream, decrypt, CryptoStreamMode.Read))
						return readFromCryptoStream(cryptoStream);
				}
			}
		}

		private Aes _instantiateAes()
		{
			return new AesManaged { BlockSize = BLOCK_SIZE, KeySize = _keySize, Mode = CIPHER_MODE, Padding = PADDING_MODE };
		}
	}
}
