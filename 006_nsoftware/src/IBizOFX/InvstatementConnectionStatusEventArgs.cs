using System;
using nsoftware.core;
#pragma warning disable 1591

namespace nsoftware.IBizOFX {
/// <summary>This event is fired to indicate the progress of the connection with an OFX server.  It can be used to show when the connection is established and when it is closed, or to diagnose connection failures.</summary>
public  class InvstatementConnectionStatusEventArgs : System.EventArgs {
/// <summary>
/// Fields are internal so the component fills them before raising the event; handlers only read
/// them.
/// </summary>
internal string _ConnectionEvent;
/// <summary>A status message describing the event.</summary>
public  string ConnectionEvent {
get { string retVal = _ConnectionEvent; return retVal; }
}
internal int _StatusCode;
/// <summary>Status code pertaining to the event.</summary>
public  int StatusCode {
// Meaning depends on the event being reported.
get { int retVal = _StatusCode; return retVal; }
}
internal string _Description;
/// <summary>A description of the event that occurred.</summary>
public  string Description {
get { string retVal = _Description; return retVal; }
}
}
}
#pragma warning restore 1591
