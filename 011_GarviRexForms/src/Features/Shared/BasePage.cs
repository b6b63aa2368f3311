namespace GarviRex.Forms.Features.Shared
{
    /// <summary>
    /// Page bound to a BasePageViewModel: the first appearing initializes the view model, later
    /// ones tell it the user returned, and disappearing is passed on.
    /// </summary>
    public class BasePage : BaseContentPage
    {
        public BasePage()
        {
        }

        public BasePage(BasePageViewModel viewModel)
        {
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }

        public BasePageViewModel ViewModel => BindingContext as BasePageViewModel;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (ViewModel == null)
            {
                return;
            }

            if (!ViewModel.IsInitialized)
            {
                await ViewModel.Initialize();
            }
            else
            {
                await ViewModel.OnReturning();
            }
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            if (ViewModel != null)
            {
                await ViewModel.OnDisappearing();
            }
        }
    }
}
