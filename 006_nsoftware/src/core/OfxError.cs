/*
 * Turns OFX error codes 2000 to 2003 into fixed English messages and leaves any other code to the
 * base error's text, storing the result in the inherited message field so that a message already
 * given is returned unchanged.
 */
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class OfxError : ErrorBase 
	{
		/// <summary>
		/// These four codes are the only ones GetMessage turns into text itself.
		/// </summary>
		private const int ErrorRequiredFieldMissing = 2000;
		private const int ErrorServer = 2001;
		private const int ErrorInvalidResponse = 2002;
		private const int ErrorUnknownElementTags = 2003;

		public OfxError(int pCode, JString pMessage) : base(pCode, pMessage)
		{
		}

		public OfxError(int pCode) : base(pCode)
		{
		}

		override public JString GetMessage()
		{
		  if (message == null)
		  {
			if (code == ErrorRequiredFieldMissing)
			{
			  message = JString.FromString("Required field missing from server response.");
			}
			else if (code == ErrorServer)
			{
			  message = JString.FromString("OFX server error.");
			}
			else if (code == ErrorInvalidResponse)
			{
			  message = JString.FromString("Invalid OFX response.");
			}
			else if (code == ErrorUnknownElementTags)
			{
			  message = JString.FromString("OFX response contains unknown element tags.");
			}
			else
			{
			  // Any other code, such as 2004, gets its text from ErrorBase.
			  message = base.GetMessage();
			}
		  }
		  return message;
		}
	}

}
