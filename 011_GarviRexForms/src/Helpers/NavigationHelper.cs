/*
 * Inspects and adjusts the Xamarin.Forms page hierarchy by AutomationId. IsOnStack searches the
 * main page and its navigation and modal stacks, then the selected tab of a DashboardPage found
 * either as the main page or as the root of a NavigationPage main page. ClearFromTabStack removes
 * a matching page from every tab's navigation stack under those same two layouts. GetCurrentPage
 * descends through container pages to the ContentPage the user sees.
 */
using GarviRex.Forms.Features.Dashboard;
using System.Linq;
using Xamarin.Forms;

namespace GarviRex.Forms.Helpers
{
    public static class NavigationHelper
    {
        /// <summary>
        /// Checks run from the outermost page inward and return at the first match. Only the
        /// dashboard's selected tab is searched, so a page on another tab's stack is not found.
        /// </summary>
        public static bool IsOnStack(string id)
        {
            // Check if current page is the destination
            if (Application.Current.MainPage.AutomationId == id)
            {
                return true;
            }

            // Check if anything on NavigationStack
            if (Application.Current.MainPage.Navigation.NavigationStack.Any(x => x.AutomationId == id) ||
                Application.Current.MainPage.Navigation.ModalStack.Any(x => x.AutomationId == id))
            {
                return true;
            }

            var dashboard = Application.Current.MainPage as DashboardPage;
            if (dashboard != null)
            {
                // Check current tab for destination
                if (dashboard.CurrentPage.AutomationId == id)
                {
                    return true;
                }

                // Check current tab nav stack for destination
                if (dashboard.CurrentPage.Navigation.NavigationStack.Any(x => x.AutomationId == id) ||
                    dashboard.CurrentPage.Navigation.ModalStack.Any(x => x.AutomationId == id))
                {
                    return true;
                }
            }
            else
            {
                // When the main page is not a dashboard, only a NavigationPage whose root is a
                // DashboardPage gets a tab search; any other layout returns false here.
                if (Application.Current.MainPage is NavigationPage currentPage)
                {
                    var rootDashboard = currentPage.RootPage as DashboardPage;
                    if (rootDashboard == null) return false;

                    // Check current tab for destination
                    if (rootDashboard.CurrentPage.AutomationId == id)
                    {
                        return true;
                    }

                    // Check current tab nav stack for destination
                    if (rootDashboard.CurrentPage.Navigation.NavigationStack.Any(x => x.AutomationId == id) ||
                        rootDashboard.CurrentPage.Navigation.ModalStack.Any(x => x.AutomationId == id))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Each tab loses at most the first page with that id in its navigation stack. Modal stacks
        /// are not touched, and layouts without a dashboard change nothing.
        /// </summary>
        public static void ClearFromTabStack(string id)
        {
            if (Application.Current.MainPage is DashboardPage dashboard)
            {
                // check each tab
                foreach (var page in dashboard.Children)
                {
                    if (page.Navigation.NavigationStack.Any(x => x.AutomationId == id))
                    {
                        var pageToRemove = page.Navigation.NavigationStack.FirstOrDefault(x => x.AutomationId == id);
                        if (pageToRemove != null)
                        {
                            page.Navigation.RemovePage(pageToRemove);
                        }
                    }
                }
            }
            else
            {
                if (Application.Current.MainPage is NavigationPage currentPage)
                {
                    var rootDashboard = currentPage.RootPage as DashboardPage;
                    if (rootDashboard == null) return;

                    // check each tab
                    foreach (var page in rootDashboard.Children)
                    {
                        if (page.Navigation.NavigationStack.Any(x => x.AutomationId == id))
                        {
                            var pageToRemove = page.Navigation.NavigationStack.FirstOrDefault(x => x.AutomationId == id);
                            if (pageToRemove != null)
                            {
                                page.Navigation.RemovePage(pageToRemove);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recurses through containers to the visible ContentPage; for example, a NavigationPage
        /// showing a TabbedPage whose selected tab is a ContentPage returns that ContentPage. A
        /// null argument, or a page of any other type, restarts from Application.Current.MainPage,
        /// and with no main page the result is null.
        /// </summary>
        public static ContentPage GetCurrentPage(Page page = null)
        {
            switch (page)
            {
                case ContentPage contentPage:
                    return contentPage;
                case TabbedPage tabbedPage:
                    return GetCurrentPage(tabbedPage.CurrentPage);
                case NavigationPage navigationPage:
                    return GetCurrentPage(navigationPage.CurrentPage);
                case CarouselPage carouselPage:
                    return GetCurrentPage(carouselPage.CurrentPage);
                case FlyoutPage flyoutPage:
                    // Walking a flyout closes its menu as a side effect before descending into the
                    // detail page.
                    flyoutPage.IsPresented = false;
                    return GetCurrentPage(flyoutPage.Detail);
                case Shell shellPage:
                    // For Shell, the presented page of the current section is read through
                    // IShellSectionController.
                    return GetCurrentPage(((IShellSectionController)shellPage.CurrentItem.CurrentItem).PresentedPage);
                default:
                    if (Application.Current.MainPage != null)
                    {
                        return GetCurrentPage(Application.Current.MainPage);
                    }
                    break;
            }

            return null;
        }
    }
}
