namespace nsoftware.core {
using nsoftware.core.j2cs;
/// <summary>
/// Events of the bank statement component (Bankstatement).
/// </summary>
internal interface ibo11bm : ibo11ak {
    /// <summary>
    /// Connection status: the event, a status code and a description.
    /// </summary>
    void b(ibo11n connectionEvent, int statusCode, ibo11n description);
}
}
