using System;

namespace nsoftware.IBizOFX
{
	/// <summary>
	/// The exception that is thrown when a component error occurs.
	/// </summary>
	public class IBizOFXFiprofileException : System.Exception
	{
		// The error code.
		private int _ErrorCode;

		/// <summary>
		/// ErrorCode is not used in the text. A null or empty description becomes "Not Available".
		/// The Message property hides Exception.Message with new, so code holding this as
		/// System.Exception reads base.Message.
		/// </summary>
		private static string _GetMessage(int ErrorCode, string Description)
		{
			if ((Description != null) && (Description.Length > 0))
			  return Description;
			return "Not Available";
		}

		/// <summary>
		/// The error code that accompanies the exception.
		/// </summary>
		public int ErrorCode { get { return _ErrorCode; } set { _ErrorCode = value; } }

		/// <summary>
		/// Exception is thrown with this message, message is generated from errorcode and description.
		/// </summary>
		public new string Message { get { return _GetMessage(_ErrorCode, base.Message); } }

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public IBizOFXFiprofileException(nsoftware.core.ibo11bp ex) : base (ex.getMessage())
		{
			// The error code from the core exception is copied so callers can branch on ErrorCode
			// without parsing the message.
			_ErrorCode = ex.getErrorCode();
		}

		/// <summary>
		/// Allows for propagation of the error code to the caller.
		/// </summary>
		public IBizOFXFiprofileException(int ErrorCode) : base (_GetMessage(ErrorCode, ""))
		{
			// The base message is always "Not Available" here, because the description passed in
			// is empty.
			_ErrorCode = ErrorCode;
		}

		/// <summary>
		/// Suports exception wrapping and calling contexts.
		/// </summary>
		public IBizOFXFiprofileException(int ErrorCode, string message) : base (_GetMessage(ErrorCode, message))
		{
			// An empty or null message is replaced with "Not Available" before it reaches the base
			// class.
			_ErrorCode = ErrorCode;
		}
   	}
}
