namespace nsoftware.core {
/// <summary>
/// Receives an error raised while a core object sets itself up.
/// </summary>
internal interface ibo11bf {
    void f(ibo11bp error);
}
}
