/*
 * Hosts a sequence of onboarding steps. It copies RequiredSteps into ItemsSource at
 * initialization, tracks CurrentItem, and moves forward to the next step whose view model is not
 * yet completed. When no such step remains, it calls OnOnboardingCompleted. Going back or
 * cancelling pops the page rather than returning to an earlier step, and app foreground and
 * current-item changes are forwarded to the current step's view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Onboarding.Models;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using PanCardView.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public abstract class OnboardingPageViewModel : BasePageViewModel
    {
        public abstract List<OnboardingCollectionItem> RequiredSteps { get; set; }

        protected OnboardingPageViewModel()
        {
            CurrentItemChangedCommand = new AsyncCommand(OnCurrentItemChanged);
        }

        public ICommand CurrentItemChangedCommand { get; set; }

        private OnboardingCollectionItem currentItem;

        public OnboardingCollectionItem CurrentItem
        {
            get => currentItem;
            set
            {
                currentItem = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<OnboardingCollectionItem> itemsSource;

        public ObservableCollection<OnboardingCollectionItem> ItemsSource
        {
            get => itemsSource;
            set
            {
                itemsSource = value;
                OnPropertyChanged();
            }
        }

        public override async Task OnInitialize()
        {
            // The first step is shown without asking IsCompleted, because skipping only applies
            // when moving forward. With no steps, ItemsSource and CurrentItem stay null and the
            // first OnNext completes onboarding.
            if (RequiredSteps.Any())
            {
                ItemsSource = new ObservableCollection<OnboardingCollectionItem>(RequiredSteps);
                CurrentItem = ItemsSource.FirstOrDefault();
            }
        }

        public abstract Task OnOnboardingCompleted();

        /// <summary>
        /// Lets the current step react on return to the app; for example, a permission step
        /// advances once its status is Granted.
        /// </summary>
        public override async Task OnAppForeground()
        {
            if (CurrentItem?.ViewModel != null)
            {
                await CurrentItem?.ViewModel?.OnAppForeground();
            }
        }

        private async Task OnCurrentItemChanged()
        {
            await CurrentItem.ViewModel.OnAppearing();
        }

        public virtual async void OnNext(GenericMessageCenterSubscriber subscriber)
        {
            var nextPage = await GetNext();

            if (nextPage == null)
            {
                await OnOnboardingCompleted();
                return;
            }

            CurrentItem = nextPage;
        }

        public virtual async void OnCancel(GenericMessageCenterSubscriber subscriber)
        {
            if (Navigation is null) return;

            await Navigation.PopPageSafely();
        }

        public virtual async void OnPrevious(GenericMessageCenterSubscriber subscriber)
        {
            if (Navigation is null) return;

            await Navigation.PopPageSafely();
        }

        private async Task<OnboardingCollectionItem> GetNext()
        {
            if (CurrentItem == null) return null;

            var index = ItemsSource.FindIndex(CurrentItem);

            // A current item not found in the list also ends onboarding.
            if (index < 0) return null;

            OnboardingCollectionItem next = null;

            // Scans forward from the step after the current one. Example: with steps A, B, C,
            // current A and B completed, C is returned; if B and C are both completed the result
            // is null and onboarding finishes.
            for (var i = index + 1; i < ItemsSource.Count; i++)
            {
                if (!await ItemsSource[i].ViewModel.IsCompleted())
                {
                    next = ItemsSource[i];
                    break;
                }
            }

            return next;
        }
    }
}
