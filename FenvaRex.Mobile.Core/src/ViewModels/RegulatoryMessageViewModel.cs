namespace FenvaRex.Mobile.Core.ViewModels
{
	using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
	using FenvaRex.Mobile.Core.Extensions;
	using FenvaRex.Mobile.Core.ViewModels.Base;
	using FenvaRex.Mobile.Core.ViewModels.Interfaces;
	using System;
	using System.Threading.Tasks;

	/// <summary>
	/// The parameter is a completion source that the caller can await to learn this step has
	/// finished.
	/// </summary>
	public class RegulatoryMessageViewModel : ViewModelBase<TaskCompletionSource<bool>>, IRegulatoryMessageViewModel
	{
		private readonly IHandleRegulatoryMessagesAction _regulatoryMessagesAction;
		private TaskCompletionSource<bool> _viewModelAppearedTaskSource;

		public RegulatoryMessageViewModel(IHandleRegulatoryMessagesAction regulatoryMessagesAction)
		{
			_regulatoryMessagesAction = regulatoryMessagesAction;
		}
		
		public override void Prepare(TaskCompletionSource<bool> parameter)
		{
			_viewModelAppearedTaskSource = parameter;
		}

		/// <summary>
		/// async void: whoever awaits the completion source, not the view lifecycle, waits for the
		/// messages to be handled.
		/// </summary>
		public override async void ViewStart()
		{
			base.ViewStart();
			try
			{
				var targetRegMessage = RegMessageHelper.TranslateTargetPo();
				if (targetRegMessage != null)
				{
					await _regulatoryMessagesAction.Execute(targetRegMessage);
				}
			}
			catch (Exception ex)
			{
				_viewModelAppearedTaskSource?.TrySetException(ex);
				return;
			}
			// Not kept under the next screen (the heads keep it off the back stack): it closes once the messages are handled, and
			// not under a page a message opened: it is shown again (and starts again) once that page is closed.
			if (!await NavigationService.Close(this))
				return;
			// Completes even when there is no message; TrySetResult leaves an already completed
			// source as it is when the view starts again.
			_viewModelAppearedTaskSource?.TrySetResult(true);
		}
	}
}
