using System;
using nsoftware.core;
#pragma warning disable 1591

namespace nsoftware.IBizOFX {
/// <summary>This event is fired to give information about the secure connection.</summary>
public  class InvstatementSSLStatusEventArgs : System.EventArgs {
/// <summary>
/// Informational only; there is nothing for a handler to set.
/// </summary>
internal string _Message;
/// <summary>A message describing the connection event.</summary>
public  string Message {
get { string retVal = _Message; return retVal; }
}
}
}
#pragma warning restore 1591
