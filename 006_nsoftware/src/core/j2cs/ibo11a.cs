namespace nsoftware.core.j2cs {
using System;
/// <summary>
/// System helpers (Java-style System): array copy and the current time.
/// </summary>
internal class ibo11a {
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// Milliseconds since 1970-01-01 UTC.
    /// </summary>
    public static long a() {
        return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
    }
    /// <summary>
    /// Copies count elements from source at sourceIndex to target at targetIndex.
    /// </summary>
    public static void a(Array source, int sourceIndex, Array target, int targetIndex, int count) {
        Array.Copy(source, sourceIndex, target, targetIndex, count);
    }
}
}
