namespace nsoftware.core {
/// <summary>
/// The session a secure channel belongs to (handed to ibo11bz as it is created).
/// </summary>
internal class ibo11s {
    public ibo11s() {
    }
}
}
