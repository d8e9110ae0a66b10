namespace nsoftware.core {
using System;
/// <summary>
/// The licence codec of ibo11aq: turning the 128-character licence text back into bytes (a),
/// the keyed check value (c) and the spreading of bits into 5-bit groups (e). Their code is not
/// part of this build and is not derived here, as it would decide which keys pass: each throws
/// NotSupportedException, so no licence long enough to reach them is accepted.
/// </summary>
internal partial class ibo11aq {
    internal static byte[] a(byte[] licence, int length) {
        throw new NotSupportedException("The license codec is not part of this build.");
    }

    internal static byte[] c(byte[] data, byte[] salt, byte[] key) {
        throw new NotSupportedException("The license codec is not part of this build.");
    }

    internal static void e(byte[] data, int bits) {
        throw new NotSupportedException("The license codec is not part of this build.");
    }
}
}
