namespace nsoftware.core {
using nsoftware.core.j2cs;
/// <summary>
/// Events of the financial institution profile component (Fiprofile).
/// </summary>
internal interface ibo11cp : ibo11ak {
    /// <summary>
    /// Connection status: the event, a status code and a description.
    /// </summary>
    void d(ibo11n connectionEvent, int statusCode, ibo11n description);
}
}
