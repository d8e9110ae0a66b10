namespace nsoftware.core {
/// <summary>
/// Marks the owner of a statement core (the public component that created it).
/// </summary>
internal interface ibo11br {
}
}
