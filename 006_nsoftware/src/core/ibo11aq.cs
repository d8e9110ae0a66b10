/*
 * Checks and builds license codes held as zero-terminated byte arrays. Codes are written in a
 * 32-symbol alphabet that maps lookalike letters to digits. A code is 64 characters: 40 body, 8
 * machine-node characters at 40, and a 12-character check at 50. The check comes from b(body,
 * nodeId, key), which applies c(data, salt, key) and base-32 expansion. a(license, key, version)
 * verifies the check, then applies per-type node, expiry and version rules; a(output, body,
 * nodeId, key) assembles a code.
 */
using System;

using nsoftware.core;

namespace nsoftware.core
{
	internal partial class ibo11aq
	{
		/// <summary>
		/// Types A, B and C are unlocked (f). X, S and T must match this machine's node. Only X
		/// carries an expiry date (g), and only C and T are tied to a version (e).
		/// </summary>
		public static bool h(byte licenseType) {
			bool valid;
			switch ((char) licenseType)
			{
			case 'A':
			case 'B':
			case 'C':
			case 'X':
			case 'S':
			case 'T':
				valid = true;
				break;
			default:
				valid = false;
				break;
			}
			return valid;
		}

		public static bool g(byte licenseType) {
			bool result;
			result = licenseType == 'X';
			return result;
		}

		public static bool f(byte licenseType) {
			bool result;
			switch ((char) licenseType)
			{
			case 'A':
			case 'B':
			case 'C':
				result = true;
				break;
			default:
				result = false;
				break;
			}
			return result;
		}

		public static bool e(byte licenseType) {
			bool result;
			result = licenseType == 'C' || licenseType == 'T';
			return result;
		}

		public static bool d(byte licenseType) {
			bool result;
			result = licenseType == 'B';
			return result;
		}

		/// <summary>
		/// Runs 32 rounds that alternately mix the two block words with the four key words and a
		/// running sum, and writes the result back into block.
		/// </summary>
		internal static void a(uint[] block, uint[] key)
		{
			uint left, right;
			uint sum;
			uint delta, rounds;
			left = (uint) (block[0]);
			right = (uint) (block[1]);
			sum = (uint) 0;
			delta = (uint) 0x9E3779B9;
			rounds = (uint) 32;
			while (rounds-- > (uint) 0) {
				sum += delta;
				left += ((right << 4) + key[0] ^ right + sum ^ (right >> 5) + key[1]);
				right += ((left << 4) + key[2] ^ left + sum ^ (left >> 5) + key[3]);
			}
			block[0] = left;
			block[1] = right;
		}

		/// <summary>
		/// Reads four bytes little-endian. For example, bytes 01 02 03 04 give 0x04030201.
		/// </summary>
		internal static uint f(byte[] data, int offset)
		{
			uint value;
			value = (uint) (data[offset + 3] & 0xff);
			value = (uint) (value * 0x100 + (data[offset + 2] & 0xff));
			value = (uint) (value * 0x100 + (data[offset + 1] & 0xff));
			value = (uint) (value * 0x100 + (data[offset] & 0xff));
			uint result;
			result = (uint) value;
			return result;
		}

		/// <summary>
		/// Writes the inverse of f(data, offset): low byte first.
		/// </summary>
		internal static void a(uint value, byte[] data, int offset)
		{
			data[offset++] = (byte) value;
			data[offset++] = (byte) ((value >> 8) & 0xff);
			data[offset++] = (byte) ((value >> 16) & 0xff);
			data[offset++] = (byte) ((value >> 24) & 0xff);
		}

		internal static void a(byte[] data, int offset, byte[] key)
		{
			uint[] block;
			uint[] keyWords;
			int index;
			int word;
			block = new uint[2];
			keyWords = new uint[4];
			for (index = 0; index < 2; index++) {
				block[index] = f(data, offset + index * 4);
			}
			for (index = 0; index < 4; index++) {
				keyWords[index] = f(key, offset + index * 4);
			}
			a(block, keyWords);
			for (word = 0; word < 2; word++) {
				a(block[word], data, word * 4);
			}
		}

		/// <summary>
		/// The 32-symbol alphabet is 0–9 and A–Z without I, L, O and Q, so a 5-bit index maps to
		/// exactly one symbol.
		/// </summary>
		internal static byte[] ri;

		static ibo11aq()
		{
			ibo11aq.ri = new byte[32];
			ibo11aq.ri[0] = (byte) '0';
			ibo11aq.ri[1] = (byte) '1';
			ibo11aq.ri[2] = (byte) '2';
			ibo11aq.ri[3] = (byte) '3';
			ibo11aq.ri[4] = (byte) '4';
			ibo11aq.ri[5] = (byte) '5';
			ibo11aq.ri[6] = (byte) '6';
			ibo11aq.ri[7] = (byte) '7';
			ibo11aq.ri[8] = (byte) '8';
			ibo11aq.ri[9] = (byte) '9';
			//
			ibo11aq.ri[10] = (byte) 'A';
			ibo11aq.ri[11] = (byte) 'B';
			ibo11aq.ri[12] = (byte) 'C';
			ibo11aq.ri[13] = (byte) 'D';
			ibo11aq.ri[14] = (byte) 'E';
			ibo11aq.ri[15] = (byte) 'F';
			ibo11aq.ri[16] = (byte) 'G';
			ibo11aq.ri[17] = (byte) 'H';
			ibo11aq.ri[18] = (byte) 'J';
			ibo11aq.ri[19] = (byte) 'K';
			//
			ibo11aq.ri[20] = (byte) 'M';
			ibo11aq.ri[21] = (byte) 'N';
			ibo11aq.ri[22] = (byte) 'P';
			ibo11aq.ri[23] = (byte) 'R';
			ibo11aq.ri[24] = (byte) 'S';
			ibo11aq.ri[25] = (byte) 'T';
			ibo11aq.ri[26] = (byte) 'U';
			ibo11aq.ri[27] = (byte) 'V';
			ibo11aq.ri[28] = (byte) 'W';
			ibo11aq.ri[29] = (byte) 'X';
			//
			ibo11aq.ri[30] = (byte) 'Y';
			ibo11aq.ri[31] = (byte) 'Z';
		}

		internal static byte c(byte value)
		{
			byte index;
			byte result;
			// Only the low five bits are used, so any byte maps into the table.
			index = (byte) (value & 0b00011111);
			result = ri[index];
			return result;
		}

		internal static sbyte b(byte ch)
		{
			if (ch >= 'a' && ch <= 'z') {
				ch -= 'a' - 'A';
			}
			if (ch == 'I') {
				ch = (byte) '1';
			}
			if (ch == 'L') {
				ch = (byte) '1';
			}
			if (ch == 'O') {
				ch = (byte) '0';
			}
			sbyte index;
			for (index = 0; index < 32; index++) {
				if (ch == ri[index]) {
					return index;
				}
			}
			return -1;
		}

		internal static byte a(byte ch)
		{
			if (ch >= 'a' && ch <= 'z') {
				ch -= 'a' - 'A';
			}
			byte result;
			result = ch;
			return result;
		}

		/// <summary>
		/// Normalizes in place up to the first zero byte. Valid symbols are compacted forward,
		/// invalid bytes are dropped, and the leftover tail is zeroed. For example, "ab-cl" becomes
		/// "ABC1" and the count 4 is returned.
		/// </summary>
		internal static int d(byte[] data, int start)
		{
			int readPos, writePos;
			sbyte digit;

			readPos = start;
			writePos = start;
	
			while (data[readPos] != (byte) 0) {
				digit = b(data[readPos]);
				if (-1 != digit) {
					data[writePos++] = c((byte) digit);
				}
				else {
					data[readPos] = (byte) 0;
				}
				readPos++;
			}
	
			for (int clear = writePos; clear < readPos; clear++) {
				data[clear] = (byte) 0;
			}
	
			int count;
			count = writePos - start;
			return count;
		}

		internal static byte[] c(byte[] data, int length)
		{
			int encodedLength;
			byte[] encoded;
			int index;

			// Pad out to an even 40 bits
			while (length % 5 != 0) {
				data[length++] = (byte) 0;
			}
			// Add the null terminator
			data[length] = (byte) 0;
	
			encodedLength = (length / 5) * 8;
			encoded = new byte[encodedLength + 1];
			for (index = 0; index < length; index++) {
				encoded[index] = data[index];
			}
			e(encoded, length * 8);
			for (index = 0; index < encodedLength; index++) {
				encoded[index] = c(encoded[index]);
			}
			// Add the null terminator
			encoded[encodedLength] = (byte) 0;
	
			byte[] result;
			result = encoded;
			return result;
		}

		/// <summary>
		/// Every one of the first 16 bytes gets the same shift, the sum of the two digit values,
		/// wrapping at 256. For example, '1' and '2' add 3.
		/// </summary>
		protected internal static void a(byte[] data, byte first, byte second)
		{
			int index;
			for (index = 0; index < 16; index++) {
				data[index] = (byte) (data[index] + (first - '0') + (second - '0'));
			}
		}

		internal static byte[] b(byte[] data, byte[] salt, byte[] key)
		{
			byte[] encoded;
			encoded = c(data, salt, key);
			encoded = c(encoded, 8);
			// Only the first 12 of the 16 symbols are kept as the check.
			encoded[12] = (byte) 0;
	
			byte[] result;
			result = encoded;
			return result;
		}

		/// <summary>
		/// Returns 1 if the expected check has fewer than 12 symbols after normalizing, 2 at the
		/// first symbol that differs from the computed check, 3 if a 13th symbol follows, and 0 on
		/// a match.
		/// </summary>
		public static int b(byte[] body, byte[] nodeId, byte[] expected, byte[] key)
		{
			int index;
			byte[] normalized, computed;
			int allZero;
			
			normalized = new byte[31];
			
			for (index = 0; index < expected.Length && expected[index] != 0; index++) {
				normalized[index] = expected[index];
			}
			normalized[index] = 0; // Null terminator
			
			d(normalized, 0);
			
			computed = b(body, nodeId, key);
			
			allZero = 1;
			
			for (index = 0; index < 12; index++) {
				if (normalized[index] != (byte) 0) {
					allZero = 0;
				}
				if (normalized[index] == 0) {
					return 1;
				}
				if (normalized[index] != computed[index]) {
					return 2;
				}
			}
			if (normalized[12] != (byte) 0) {
				return 3;
			}
			else if (allZero != 0) {
				return 4;
			}
			return 0;
		}

		/// <summary>
		/// The machine name is stored after a leading 'A' and encoded under a fixed key; the first
		/// 8 symbols form the node. If the name cannot be read, the result is "00000000".
		/// </summary>
		public static j2cs.ibo11n a()
		{
			byte[] nameBytes, buffer;
			j2cs.ibo11n machineName;
			byte[] key;
			byte[] encoded;
	
			buffer = new byte[100];
			try {
				machineName = j2cs.ibo11n.a(Environment.MachineName);
				nameBytes = machineName.d();
			}
			catch (Exception) {
				return j2cs.ibo11n.a("00000000");
			}
			nsoftware.core.j2cs.ibo11a.a(nameBytes, 0, buffer, 1, nameBytes.Length);
			buffer[0] = (byte) 'A';
			key = System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER-KEY!");
			encoded = b(buffer, new byte[]{}, key);
			return new j2cs.ibo11n(encoded, 0, 8);
		}

		/// <summary>
		/// Writes each byte as two hexDigits entries, high nibble first, at 2i and 2i+1. Running
		/// from the last byte down keeps the in-place expansion from overwriting bytes not yet
		/// read.
		/// </summary>
		public static byte[] b(byte[] data, int length)
		{
			byte[] hexDigits;
			int index;
			byte value;

			hexDigits = new byte[] {48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 65, 66, 67, 68, 69, 70};
	
			for (index = length - 1; index >= 0; index--) {
				value = data[index];
				data[2 * index + 1] = hexDigits[(value & 0xf)];
				value = (byte) (value >> 4);
				data[2 * index] = hexDigits[(int) value];
			}
			byte[] result;
			result = data;
			return result;
		}

		/// <summary>
		/// output needs at least 129 bytes: 64 code bytes expanded to 128, plus a terminator. Bytes
		/// 48–49 and 62–63 keep whatever output already held. An empty body after normalizing
		/// returns output with only its first byte cleared.
		/// </summary>
		public static byte[] a(byte[] output, byte[] body, byte[] nodeId, byte[] key)
		{
			if (output != null) {
				output[0] = (byte) 0;
			}
			d(body, 0);
			byte[] check;
			int index;
			if (body[0] == 0) {
				return output;
			}
			check = b(body, nodeId, key);
			index = 0;
			for (; index < 40; index++) {
				output[index] = body[index];
			}
			for (; index < 48; index++) {
				output[index] = nodeId[index - 40];
			}
			index = 50;
			for (; index < 62; index++) {
				output[index] = check[index - 50];
			}
			output = b(output, 64);
			output[128] = 0; // null terminator
			return output;
		}

		public static byte[] a(byte[] output, byte[] body, byte[] key)
		{
			byte[] nodeId;
			byte[] result;
			nodeId = a().d();
			result = a(output, body, nodeId, key);
			return result;
		}

		/// <summary>
		/// Returns 17 if license is null or shorter than 129 bytes, 18 if it is empty after
		/// conversion, the check status from b, 10 for an unknown type, 20 for a node mismatch,
		/// then the date or version result.
		/// </summary>
		public static int a(byte[] license, byte[] key, int version)
		{
			int lastIndex;
			byte[] body, nodeId, check;
			int index;
			int status;
			byte licenseType;
			byte[] localNode;
			if (license == null) {
				return 17;
			}
			lastIndex = license.Length - 1;
			if (lastIndex < 128) {
				return 17;
			}
			license = a(license, 128);
			license[64] = 0; // Add the null terminator
			if (license[0] == 0) {
				return 18;
			}
			body = new byte[40];
			nodeId = new byte[9];
			check = new byte[16];
			for (index = 0; index < 40; index++) {
				body[index] = license[index];
			}
			for (index = 40; index < 49; index++) {
				nodeId[index - 40] = license[index];
			}
			for (index = 50; index < 62; index++) {
				check[index - 50] = license[index];
			}
			status = b(body, nodeId, check, key);
			if (status != 0) {
				return status;
			}
			licenseType = a(license[5]);
			if (!h(licenseType)) {
				return 10;
			}
			if (!f(licenseType)) {
				localNode = a().d();
				for (index = 0; index < 8; index++) {
					if (localNode[index] != license[40 + index]) {
						return 20;
					}
				}
				return b(license);
			}
			if (!e(licenseType))	{
				return 0;
			}
			// The version is read from characters 6 and 7 as two decimal digits. For example, "12"
			// must equal version 12.
			if (version != 10 * (license[6] - '0') + license[7] - '0') {
				return 11;
			}
			return 0;
		}

		/// <summary>
		/// Changes the caller's array: the last byte becomes a terminator and the text is
		/// normalized. Characters 6–13 are month, day, two-digit year and grace days. Days are
		/// approximated as 365 per year since 2000 plus 30 per month.
		/// </summary>
		public static int b(byte[] license)
		{
			DateTime now;
			int graceDays;
			int today, issued;
	
			license[license.Length - 1] = 0;
			d(license, 0);
			if (g(license[5])) {
				graceDays = 10 * (license[12] - '0') + (license[13] - '0');
				now = DateTime.Now;
				today = 365 * (now.Year - 2000) + 30 * now.Month + now.Day;
				issued = 365 * (10 * (license[10] - '0') + (license[11] - '0')) + 30 *
					(10 * (license[6] - '0') + (license[7] - '0')) + (10 * (license[8] - '0') + (license[9] - '0'));
				// Returns 9 when today is more than graceDays past the issue day, and 12 when it
				// is more than graceDays before it.
				if (today > issued + graceDays) {
					return 9;
				}
				if (today < issued - graceDays) {
					return 12;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the days left in the grace window for type X only. Example: issued 1930, grace
		/// 30, today 1950 gives 10. A day before issue gives 0.
		/// </summary>
		public static int a(byte[] license)
		{
			DateTime now;
			int graceDays;
			int today, issued;
			int remaining;
	
			license[license.Length - 1] = 0;
			d(license, 0);
			if (g(license[5])) {
				graceDays = 10 * (license[12] - '0') + (license[13] - '0');
				now = DateTime.Now;
				today = 365 * (now.Year - 2000) + 30 * now.Month + now.Day;
				issued = 365 * (10 * (license[10] - '0') + (license[11] - '0')) + 30 *
					(10 * (license[6] - '0') + (license[7] - '0')) + (10 * (license[8] - '0') + (license[9] - '0'));
				if (today > issued + graceDays) {
					remaining = 0;
				}
				else if (today < issued) {
					remaining = 0;
				}
				else {
					remaining = issued + graceDays - today;
				}
			}
			else {
				remaining = 0;
			}
			return remaining;
		}
	}
}
