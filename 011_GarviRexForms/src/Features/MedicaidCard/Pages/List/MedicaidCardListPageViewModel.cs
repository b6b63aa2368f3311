/*
 * Loads the user's linked Medicaid cards and shows them in a list, with self-owned cards first. On
 * start, when offline or when the service returns no cards, it clears stored data and lists the
 * entries in the credential cache instead. Otherwise the fetched cards are reduced to the valid
 * ones, and the page pops to root if none remain. Returning to the page refetches without the
 * loading overlay. A menu offers adding a household member, only when a head-of-household card is
 * present, and opening Medicaid assistance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups.MedicaidCards;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Helpers;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.MedicaidCard.Extensions;
using GarviRex.Forms.Features.MedicaidCard.Models;
using GarviRex.Forms.Features.MedicaidCard.Pages.Details;
using GarviRex.Forms.Features.MedicaidCard.Pages.Link;
using GarviRex.Forms.Features.MedicaidCard.Pages.Shared;
using GarviRex.Forms.Features.MedicaidCard.Services;
using GarviRex.Forms.Features.MedicaidCard.Shared;
using GarviRex.Forms.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace GarviRex.Forms.Features.MedicaidCard.Pages.List
{
	public class MedicaidCardListPageViewModel : BaseMedicaidCardViewModel
	{
		private bool isEmpty;

		private readonly IMedicaidCardService medicaidService;

		private readonly ICredentialCacheService cacheService;

		private ObservableCollection<MedicaidCardModel> medicaidCards = new ObservableCollection<MedicaidCardModel>();

		public ObservableCollection<MedicaidCardModel> MedicaidCards
		{
			get
			{
				return medicaidCards;
			}
			set
			{
				medicaidCards = value;
				OnPropertyChanged("MedicaidCards");
			}
		}

		public bool IsEmpty
		{
			get
			{
				return isEmpty;
			}
			set
			{
				isEmpty = value;
				OnPropertyChanged("IsEmpty");
			}
		}

		public IAsyncCommand LinkCommand { get; }

		public IAsyncCommand<MedicaidCardModel> DetailsCommand { get; }

		public IAsyncCommand OpenMenuCommand { get; set; }

		public MedicaidCardListPageViewModel(IMedicaidCardService medicaidService, ICredentialCacheService cacheService)
			: base(medicaidService, cacheService)
		{
			this.medicaidService = medicaidService;
			this.cacheService = cacheService;
			DetailsCommand = new AsyncCommand<MedicaidCardModel>(ExecuteDetailsCommand);
			OpenMenuCommand = new AsyncCommand(ExecuteOpenMenuCommand);
		}

		public override async Task OnInitialize()
		{
			// The overlay is hidden on every path below, by SortList's caller, the fallback method
			// or the no-valid-cards branch.
			SetIsLoading(isLoading: true);
			if (!App.IsOnline)
			{
				await ClearDataAndDisplayCachedCards();
				return;
			}
			var list = await medicaidService.FetchListDetails(RequestConfig.Cached);
			if (list == null || !list.Any())
			{
				await ClearDataAndDisplayCachedCards();
				return;
			}
			// Cards pass through the base class's DisassociateAndReturnValidCards before display;
			// an empty result leaves the page instead of showing an empty list.
			var validCards = await DisassociateAndReturnValidCards(list);
			if (!validCards.Any())
			{
				SetIsLoading(isLoading: false);
				await base.Navigation.PopToRootAsync();
				return;
			}
			SortList(validCards);
			SetIsLoading(isLoading: false);
		}

		public override async Task OnReturning()
		{
			// Uses the same cached fetch as OnInitialize but shows no loading overlay; on an empty
			// result, the cards already shown stay in place.
			var list = await medicaidService.FetchListDetails(RequestConfig.Cached);
			if (list == null || !list.Any())
			{
				IsEmpty = true;
				return;
			}
			SortList(list);
		}

		private void SortList(List<MedicaidCardModel> list)
		{
			if (!list.Any())
			{
				IsEmpty = true;
			}
			else
			{
				// False sorts before true, so self-owned cards come first, then each group is
				// ordered by GetDateOfBirth ascending. A new collection replaces the old one,
				// raising MedicaidCards once.
				MedicaidCards = new ObservableCollection<MedicaidCardModel>(from x in list
					orderby x.Ownership != Ownership.Self, x.GetDateOfBirth()
					select x);
			}
		}

		private async Task ExecuteHouseholdLinkCommand()
		{
			await base.Navigation.PushAsync(App.Resolve<HouseholdMemberLinkPage>());
		}

		public async Task ExecuteDetailsCommand(MedicaidCardModel MedicaidCard)
		{
			MedicaidCardDetailsPageViewModel vm = App.Resolve<MedicaidCardDetailsPageViewModel>();
			vm.MedicaidCard = MedicaidCard;
			await base.Navigation.PushAsync(new MedicaidCardDetailsPage(vm), animated: false);
		}

		private void SetIsLoading(bool isLoading)
		{
			if (isLoading)
			{
				base.IsLoading = true;
				DialogService.ShowLoading();
			}
			else
			{
				base.IsLoading = false;
				DialogService.HideLoading();
			}
		}

		private async Task ExecuteOpenMenuCommand()
		{
			MedicaidCardMenuPopup medicaidCardMenuPopup = new MedicaidCardMenuPopup("medicaidCardTitleMenuPopup");
			// Elements is checked before GetIsHeadOfHousehold is called, so cards without elements
			// are skipped rather than queried.
			if (MedicaidCards.Any((MedicaidCardModel x) => x.Elements != null && x.GetIsHeadOfHousehold()))
			{
				medicaidCardMenuPopup.AddPositiveAction("Add Household Member", ExecuteHouseholdLinkCommand);
			}
			medicaidCardMenuPopup.AddPositiveAction("Medicaid Assistance", async delegate
			{
				await base.Navigation.PushModalAsync(App.Resolve<MedicaidInformationPage>(), animated: false);
			});
			medicaidCardMenuPopup.AddDismiss();
			await medicaidCardMenuPopup.Show();
		}

		private async Task ClearDataAndDisplayCachedCards()
		{
			// Stored data is cleared before the cache is read, so the list is built only from
			// cache entries.
			await ClearDataFromStorage();
			// These models carry only the five mapped fields, with Metadata used as the name, so
			// ordering is by ownership alone and the stable LINQ sort keeps cache order within
			// each group.
			List<MedicaidCardModel> list = (from x in (await cacheService.List(CredentialType.LAMedicaidCard)).Select((CredentialCacheModel x) => new MedicaidCardModel
				{
					ReferenceId = x.ReferenceId,
					Type = CredentialType.LAMedicaidCard,
					Ownership = x.Ownership.GetOwnership(),
					LastUpdatedDateUtc = x.LastUpdatedDateUtc,
					FullName = x.Metadata
				})
				orderby x.Ownership != Ownership.Self
				select x).ToList();
			MedicaidCards = new ObservableCollection<MedicaidCardModel>(list);
			SetIsLoading(isLoading: false);
		}
	}
}
