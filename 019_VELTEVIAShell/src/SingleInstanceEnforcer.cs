/*
 * Receives single-instancing notifications, such as messages and new-instance signals, and raises
 * them as events on a thread-pool thread through BeginInvoke. Caller threads are therefore not
 * held up. Each completion callback calls EndInvoke on the event field. Deriving from
 * MarshalByRefObject lets calls reach this object by reference across a remoting or app-domain
 * boundary.
 */
using System;

using SingleInstancing;

namespace VELTEVIA.Shell
{
	[Serializable]
	public class SingleInstanceEnforcer : MarshalByRefObject, ISingleInstanceEnforcer
	{
		/// <summary>
		/// The event fields are excluded from serialization, so subscribers are never serialized
		/// along with this object.
		/// </summary>
		[field:NonSerialized()]
		public event EventHandler<MessageEventArgs> MessageReceived;
		[field:NonSerialized()]
		public event EventHandler NewInstanceCreated;

		#region ISingleInstanceEnforcer Members

		void ISingleInstanceEnforcer.OnMessageReceived(MessageEventArgs e)
		{
			if(MessageReceived != null)
				MessageReceived.BeginInvoke(this, e, MessageReceivedCallback, MessageReceived);
		}

		void ISingleInstanceEnforcer.OnNewInstanceCreated(EventArgs e)
		{
			if(NewInstanceCreated != null)
				NewInstanceCreated.BeginInvoke(this, e, NewInstanceCallback, NewInstanceCreated);
		}

		private void MessageReceivedCallback(IAsyncResult result)
		{
			MessageReceived.EndInvoke(result);
		}

		private void NewInstanceCallback(IAsyncResult result)
		{
			NewInstanceCreated.EndInvoke(result);
		}


		#endregion

	}
}
