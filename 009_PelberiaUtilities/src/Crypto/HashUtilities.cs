#region

using System;
using System.Security.Cryptography;
using System.Text;

#endregion

namespace Pelberia.Utilities.Crypto {
	/// <summary>
	/// Salted hashing of strings, for keeping values (such as bank account numbers) that only
	/// ever need to be compared, never read back.
	/// </summary>
	public static class HashUtilities {
		/// <summary>
		/// Makes a new random salt of <paramref name="size"/> bytes from a cryptographic random
		/// number generator, returned as Base64 text (44 characters for 32 bytes).
		/// </summary>
		/// <param name="size">The number of random bytes.</param>
		public static string CreateSalt(int size) {
			byte[] salt = new byte[size];
			using(RNGCryptoServiceProvider random = new RNGCryptoServiceProvider()) {
				random.GetBytes(salt);
			}
			return Convert.ToBase64String(salt);
		}

		/// <summary>
		/// Hashes <paramref name="value"/> with <paramref name="salt"/>: the SHA-256 hash of the
		/// UTF-8 bytes of the salt followed by the value, as Base64 text. The same value and salt
		/// always give the same hash; a different salt gives a different one.
		/// </summary>
		/// <param name="value">The text to hash.</param>
		/// <param name="salt">The salt, e.g. from <see cref="CreateSalt"/>.</param>
		public static string HashString(string value, string salt) {
			byte[] bytes = Encoding.UTF8.GetBytes(salt + value);
			using(SHA256 sha = SHA256.Create()) {
				return Convert.ToBase64String(sha.ComputeHash(bytes));
			}
		}
	}
}
