/*
 * Turns navigation requests into an OnNavigation event carrying the target main view and item
 * name.
 */
using System;
using Ralvenor.CIITerminal.Helpers;

namespace Ralvenor.CIITerminal.Services
{
	public class GuiNavigationService : IGuiNavigationService
	{
		public event EventHandler<NavigationEventData> OnNavigation;

		public void NavigateTo(NavigationMainViewType mainView, string toItem)
		{
			// With no subscribers the request does nothing; the service itself is the event
			// sender.
			OnNavigation?.Invoke(this, new NavigationEventData(mainView, toItem));
		}
	}

	public class NavigationEventData : EventArgs
	{
		public NavigationMainViewType MainView { get; set; }
		public string NavigateToItem { get; set; }

		public NavigationEventData(NavigationMainViewType mainView, string navigateToItem)
		{
			MainView = mainView;
			NavigateToItem = navigateToItem;
		}
	}
}
