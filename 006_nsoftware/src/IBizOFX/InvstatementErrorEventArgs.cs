using System;
using nsoftware.core;
#pragma warning disable 1591

namespace nsoftware.IBizOFX {
/// <summary>This event is fired when an error occurs during OFX processing.</summary>
public  class InvstatementErrorEventArgs : System.EventArgs {
/// <summary>
/// Set by the component before raising the event; handlers only read it.
/// </summary>
internal int _ErrorCode;
/// <summary>A code indicating the type of error.</summary>
public  int ErrorCode {
get { int retVal = _ErrorCode; return retVal; }
}
internal string _Description;
/// <summary>A textual description of the error.</summary>
public  string Description {
get { string retVal = _Description; return retVal; }
}
}
}
#pragma warning restore 1591
