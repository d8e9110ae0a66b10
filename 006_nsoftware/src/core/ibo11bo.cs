namespace nsoftware.core {
using nsoftware.core.j2cs;
/// <summary>
/// Events of the credit card statement component (Ccstatement).
/// </summary>
internal interface ibo11bo : ibo11ak {
    /// <summary>
    /// Connection status: the event, a status code and a description.
    /// </summary>
    void c(ibo11n connectionEvent, int statusCode, ibo11n description);
}
}
