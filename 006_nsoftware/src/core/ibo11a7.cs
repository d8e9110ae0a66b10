namespace nsoftware.core {
/// <summary>
/// An object a secure channel can be given (ibo11bz.a(ibo11a7)) and keeps for its owner.
/// </summary>
internal class ibo11a7 {
    public ibo11a7() {
    }
}
}
