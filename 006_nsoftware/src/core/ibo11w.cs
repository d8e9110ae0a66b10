namespace nsoftware.core {
using nsoftware.core.j2cs;
/// <summary>
/// Events of the investment statement component (Invstatement).
/// </summary>
internal interface ibo11w : ibo11ak {
    /// <summary>
    /// Connection status: the event, a status code and a description.
    /// </summary>
    void a(ibo11n connectionEvent, int statusCode, ibo11n description);
}
}
