namespace nsoftware.core {
/// <summary>
/// Memory copy used by the secure channel, done in managed code so it works on every platform.
/// </summary>
internal class ibo11bt {
    /// <summary>
    /// Copies length bytes from source to destination; both must be valid for that many bytes.
    /// </summary>
    internal static unsafe int RtlMoveMemory(byte* destination, byte* source, int length) {
        if (destination < source) {
            for (int i = 0; i < length; i++) {
                destination[i] = source[i];
            }
        }
        else {
            for (int i = length - 1; i >= 0; i--) {
                destination[i] = source[i];
            }
        }
        return 0;
    }
}
}
