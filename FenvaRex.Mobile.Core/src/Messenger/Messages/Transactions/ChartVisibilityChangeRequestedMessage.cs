using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Transactions
{
	/// <summary>
	/// Message that asks for the chart to be shown or hidden.
	/// </summary>
	public class ChartVisibilityChangeRequestedMessage : MvxMessage
	{
		/// <summary>
		/// Senders can set this, but only code inside the message can read it, because the getter
		/// is private.
		/// </summary>
		public bool Visible { set; private get; }

		public ChartVisibilityChangeRequestedMessage(object sender, bool visible)
			: base(sender)
		{
			Visible = visible;
		}

		/// <summary>
		/// Whether the chart is asked to be visible.
		/// </summary>
		public bool IsVisibleRequested => Visible;
	}
}
