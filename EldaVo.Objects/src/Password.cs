/*
 * Turns passwords into Base64 Rijndael ciphertext and back, and checks an attempt by decrypting
 * the stored value and comparing strings. Encrypt and DecryptNew derive a 32-byte key and a
 * 16-byte IV from the static key through PasswordDeriveBytes. DecryptOlde uses the static key
 * directly with a freshly allocated IV, and drops the first 16 plaintext bytes. Decrypt picks
 * between the two decryption paths from a flag.
 */
namespace EldaVo.Objects
{
	using System;
	using System.IO;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// Performs encryption and decryption of strings using a single private key. 
	/// Can be used to encrypt and descrypt passwords using Validate.
	/// </summary>
	public static class Password
	{
		/// <summary>
		/// A 24-byte array used as the Rijndael key in DecryptOlde and as both the password and the
		/// salt for PasswordDeriveBytes elsewhere. Changing it makes every stored ciphertext
		/// unreadable.
		/// </summary>
		private static byte[] decryptionKey = new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};

		/// <summary>
		/// Validates the password by comparing an attempted password with a 
		/// processed version of the password.
		/// </summary>
		/// <param name="passwordAttempt">The raw password to validate.</param>
		/// <param name="encryptedPassword">The encrypted password.</param>
		/// <param name="usesNewEncryption">Determines if the encrypted password
		/// uses the new encryption algorithm.</param>
		/// <param name="isCaseSensitive">Determines whether or not the string compare
		/// is case sensitive.</param>
		/// <returns>True if the attempt was a match; false otherwise.</returns>
		public static bool Validate(string passwordAttempt, string encryptedPassword, bool usesNewEncryption, bool isCaseSensitive)
		{
			// usesNewEncryption is inverted into Decrypt's isOldType flag, so true selects
			// DecryptNew. An empty stored value throws ArgumentNullException rather than returning
			// false.
			string decryptedPassword = Decrypt(encryptedPassword, !usesNewEncryption);

			// ignoreCase is the opposite of isCaseSensitive: "Secret" matches "secret" only when
			// isCaseSensitive is false.
			int comparison = String.Compare(decryptedPassword, passwordAttempt, !isCaseSensitive);
			return (0 == comparison);			
		}

		public static string EncryptPassword(string unencryptedPassword)
		{
			string encryptedPassword = Encrypt(unencryptedPassword);
			return encryptedPassword;
		}

		[Obsolete("This function is a bad idea and should be eliminated ASAP.")]
		public static string DecryptPassword(string encryptedPassword, bool usesNewEncryption)
		{
			// Uses the same flag inversion as Validate.
			string unencryptedPassword = Decrypt(encryptedPassword, !usesNewEncryption);
			return unencryptedPassword;
		}

		private static string Decrypt(string encryptedText, bool isOldType)
		{
			string result = string.Empty;

			if (isOldType)
			{
				result = DecryptOlde(encryptedText);
			}
			else
			{
				result = DecryptNew(encryptedText);
			}

			return result;
		}

		private static string DecryptOlde(string encryptedText)
		{
			// Null and empty input both throw ArgumentNullException.
			if (string.IsNullOrEmpty(encryptedText))
			{
				throw new ArgumentNullException("encryptedText");
			}

			string result = string.Empty;
			byte[] encryptedBytes = Convert.FromBase64String(encryptedText);

			SymmetricAlgorithm crypt;
			crypt = new RijndaelManaged();
			crypt.Key = Password.decryptionKey;
			// GenerateIV only fixes the IV length here, because the generated bytes are replaced
			// by a new array of that length.
			crypt.GenerateIV();
			crypt.IV = new byte[crypt.IV.Length];

			using (ICryptoTransform decryptor = crypt.CreateDecryptor())
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					int valueLength;
					using (
						CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
					{
						cryptoStream.Write(encryptedBytes, 0, encryptedBytes.Length);
						cryptoStream.FlushFinalBlock();
						// Length is read inside the using block because disposing the CryptoStream
						// closes the MemoryStream, after which Length throws. ToArray still works
						// on a closed MemoryStream.
						valueLength = (int)memoryStream.Length;
					}

					byte[] decryptedBytes = memoryStream.ToArray();
					// The first 16 decrypted bytes are skipped and the rest is decoded as UTF-16.
					// For example, 48 plaintext bytes leave 32 bytes, which is 16 characters.
					result = Encoding.Unicode.GetString(decryptedBytes, 16, (valueLength - 16));
				}
			}

			return result;
		}

		private static string DecryptNew(string encryptedText)
		{
			if (string.IsNullOrEmpty(encryptedText))
			{
				throw new ArgumentNullException("encryptedText");
			}

			string result = string.Empty;

			byte[] encryptedBytes = Convert.FromBase64String(encryptedText);

			byte[] salt = Password.decryptionKey;

			SymmetricAlgorithm crypt = new RijndaelManaged();
			// Salt and password are the same array.
			PasswordDeriveBytes passDeriveBytes = new PasswordDeriveBytes(Password.decryptionKey, salt);

			// The 32-byte key and 16-byte IV must be drawn in this order from one
			// PasswordDeriveBytes, exactly as Encrypt does, because each GetBytes call continues
			// the derived stream.
			using (ICryptoTransform decryptor = crypt.CreateDecryptor(passDeriveBytes.GetBytes(32), passDeriveBytes.GetBytes(16)))
			{
				using (MemoryStream memoryStream = new MemoryStream(encryptedBytes))
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
					{ 
						// The buffer is sized to the ciphertext length, which bounds the padded
						// plaintext. Only the valueLength bytes returned by Read are decoded.
						byte[] deencryptedBytes = new byte[encryptedBytes.Length];
						int valueLength = cryptoStream.Read(deencryptedBytes, 0, deencryptedBytes.Length);
						result = Encoding.Unicode.GetString(deencryptedBytes, 0, valueLength);
					}
				}
			}

			return result;
		}

		private static string Encrypt(string decryptedText)
		{
			// An empty password throws ArgumentNullException just like null, so it can never be
			// encrypted.
			if (string.IsNullOrEmpty(decryptedText))
			{
				throw new ArgumentNullException("decryptedText");
			}

			string result = string.Empty;

			byte[] unencryptedBytes = Encoding.Unicode.GetBytes(decryptedText);
			byte[] salt = Password.decryptionKey;

			SymmetricAlgorithm crypt = new RijndaelManaged();
			PasswordDeriveBytes passDeriveBytes = new PasswordDeriveBytes(Password.decryptionKey, salt);

			using (ICryptoTransform encryptor = crypt.CreateEncryptor(passDeriveBytes.GetBytes(32), passDeriveBytes.GetBytes(16)))
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					// Disposing the CryptoStream writes the final padded block, so the
					// MemoryStream is read only after this using ends. For example, "abc" is 6
					// UTF-16 bytes, padded to one 16-byte block, which gives 24 Base64 characters.
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
					{
						cryptoStream.Write(unencryptedBytes, 0, unencryptedBytes.Length);
					}

					byte[] encryptedBytes = memoryStream.ToArray();

					result = Convert.ToBase64String(encryptedBytes);
				}
			}

			return result;
		}
	}
}
