using System;
using System.Security.Permissions;
using System.Windows.Forms;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.IBizOFX {
	// ************************************************************************
	// EventArgs for Ccstatement
	// ************************************************************************

	#region CcstatementConnectionStatusEventArgs Class 
	public class CcstatementConnectionStatusEventArgs : EventArgs {
		/// <summary>
		/// The connection event that caused the state change.
		/// </summary>
		public string _ConnectionEvent;

		/// <summary>
		/// Other information regarding the state change. This is a numeric code.
		/// </summary>
		public int _StatusCode;

		/// <summary>
		/// Other information regarding the state change. This is a string description.
		/// </summary>
		public string _Description;
	}

	#endregion
	#region CcstatementErrorEventArgs Class 
	/// <summary>
	/// Carries the code and text for one error. Handlers receive it and nothing is read back.
	/// </summary>
	public class CcstatementErrorEventArgs : EventArgs {
		/// <summary>
		/// The error code.
		/// </summary>
		public int _ErrorCode;

		/// <summary>
		/// Error message text.
		/// </summary>
		public string _Description;
	}

	#endregion
	#region CcstatementSSLServerAuthenticationEventArgs Class 
	/// <summary>
	/// _Accept is the only field read back after the handler returns. Changes to the other fields
	/// are ignored.
	/// </summary>
	public class CcstatementSSLServerAuthenticationEventArgs : EventArgs {
		/// <summary>
		/// The certificate provided by the server.
		/// </summary>
		public byte[] _CertEncodedB;
		/// <summary>
		/// The certificate provided by the server.
		/// </summary>
		public string _CertEncoded {
			// The string form is converted to and from _CertEncodedB on each access, so the byte
			// array is the only stored copy.
			set { this._CertEncodedB = ibo11b.a(value); }
			get { return ibo11b.a(_CertEncodedB); }
		}

		public string _CertSubject;

		public string _CertIssuer;

		public string _Status;

		/// <summary>
		/// Whether or not to accept the server certificate.
		/// </summary>
		public bool _Accept;
	}

	#endregion
	#region CcstatementSSLStatusEventArgs Class 
	/// <summary>
	/// Carries one status message per event. Nothing is read back.
	/// </summary>
	public class CcstatementSSLStatusEventArgs : EventArgs {
		/// <summary>
		/// The text of the status message.
		/// </summary>
		public string _Message;
	}

	#endregion

}
