/*
 * Backs the vehicle registration list page: one method loads the page's markup and picks out its
 * sliding tab control, and a set of static accessors reads and writes properties of
 * VehicleRegistrationListPageViewModel for bindings. The page shows three groups, added,
 * ineligible and removed, and each group gets its own accessors for a refresh command, a
 * refreshing flag, a collection and an empty flag. All accessors take the view model as their only
 * source and treat a null view model as having no value. BindingScope holds a reference to the
 * page and an array of parent values.
 */
using GarviRex.Forms.Features.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    public partial class VehicleRegistrationListPage : BasePage
    {
        /// <summary>
        /// Builds the page at run time. It must be called before slidingTabView is used, because
        /// that field is only set here.
        /// </summary>
        private void __InitComponentRuntime() {
            // Loads the markup tied to this page type into the page. This must happen first,
            // because the named elements and their name scope exist only after it.
            this.LoadFromXaml(typeof(global::GarviRex.Forms.Features.VehicleRegistration.Pages.List.VehicleRegistrationListPage));
            // Looks up the element named "slidingTabView" in the page's name scope and casts it to
            // SlidingTabView. If the markup holds no element by that name, the field is left null.
            this.slidingTabView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::GarviRex.Forms.Controls.Redesign.Views.SlidingTabView>(((global::Xamarin.Forms.Element)(this)), "slidingTabView");
        }

        #pragma warning disable
        /// <summary>
        /// Each getter returns a tuple whose second item says whether a source was there. For a
        /// non-null view model this gives (OpenMenuCommand, true). For a null one it gives default,
        /// which is (null, false), so a caller can tell a missing source apart from a command that
        /// is itself null.
        /// </summary>
        private static (global::System.Windows.Input.ICommand Value, bool IsUpdated) GetOpenMenuCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.OpenMenuCommand, true); } else { return default; }; }
        /// <summary>
        /// Each setter writes the value only when the view model is non-null. A null view model
        /// makes the call return without doing anything and without throwing.
        /// </summary>
        private static void SetOpenMenuCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, global::System.Windows.Input.ICommand b) { var tup_0 = a; if (a != null) { tup_0.OpenMenuCommand = b; return; } else { return; }; }
        /// <summary>
        /// Each Source method returns the view model boxed as object, or null. This is the object
        /// whose property the matching getter reads.
        /// </summary>
        private static object GetOpenMenuCommandSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// The added, ineligible and removed groups all read and write the same RefreshCommand.
        /// Setting it through any one of the three Set methods changes it for all three groups.
        /// </summary>
        private static (global::System.Windows.Input.ICommand Value, bool IsUpdated) GetAddedRefreshCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.RefreshCommand, true); } else { return default; }; }
        private static void SetAddedRefreshCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, global::System.Windows.Input.ICommand b) { var tup_0 = a; if (a != null) { tup_0.RefreshCommand = b; return; } else { return; }; }
        private static object GetAddedRefreshCommandSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// IsRefreshing is only read in this file, with one getter for each group and no setter.
        /// Each getter returns the same shared flag.
        /// </summary>
        private static (bool Value, bool IsUpdated) GetAddedIsRefreshing(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.IsRefreshing, true); } else { return default; }; }
        private static object GetAddedIsRefreshingSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Returns the live AddedVehicleRegistrations collection, not a copy. Changes to the
        /// ObservableCollection's items reach the binding through the collection itself, while
        /// SetAddedVehicleRegistrations replaces the whole collection.
        /// </summary>
        private static (global::System.Collections.ObjectModel.ObservableCollection<global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListItemViewModel> Value, bool IsUpdated) GetAddedVehicleRegistrations(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.AddedVehicleRegistrations, true); } else { return default; }; }
        private static void SetAddedVehicleRegistrations(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, global::System.Collections.ObjectModel.ObservableCollection<global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListItemViewModel> b) { var tup_0 = a; if (a != null) { tup_0.AddedVehicleRegistrations = b; return; } else { return; }; }
        private static object GetAddedVehicleRegistrationsSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// With a null view model this returns (false, false). A view model whose IsAddedEmpty is
        /// false returns (false, true), so IsUpdated is the only thing that tells the two cases
        /// apart.
        /// </summary>
        private static (bool Value, bool IsUpdated) GetIsAddedEmpty(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.IsAddedEmpty, true); } else { return default; }; }
        private static void SetIsAddedEmpty(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, bool b) { var tup_0 = a; if (a != null) { tup_0.IsAddedEmpty = b; return; } else { return; }; }
        private static object GetIsAddedEmptySource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// NoVehiclesText is only read here. A null view model gives (null, false).
        /// </summary>
        private static (string Value, bool IsUpdated) GetNoVehiclesText(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.NoVehiclesText, true); } else { return default; }; }
        private static object GetNoVehiclesTextSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Reads and writes the same IsAddedEmpty property as GetIsAddedEmpty and SetIsAddedEmpty.
        /// It is a second access path to that property and keeps no separate state.
        /// </summary>
        private static (bool Value, bool IsUpdated) GetIsAddedEmptyForText(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.IsAddedEmpty, true); } else { return default; }; }
        private static void SetIsAddedEmptyForText(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, bool b) { var tup_0 = a; if (a != null) { tup_0.IsAddedEmpty = b; return; } else { return; }; }
        private static object GetIsAddedEmptyForTextSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// LinkCommand has one getter, setter and source trio and is not split by group. The same
        /// command serves every place that binds through it.
        /// </summary>
        private static (global::System.Windows.Input.ICommand Value, bool IsUpdated) GetLinkCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.LinkCommand, true); } else { return default; }; }
        private static void SetLinkCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, global::System.Windows.Input.ICommand b) { var tup_0 = a; if (a != null) { tup_0.LinkCommand = b; return; } else { return; }; }
        private static object GetLinkCommandSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Same RefreshCommand as GetAddedRefreshCommand. For the same view model, the added and
        /// ineligible getters return the identical tuple.
        /// </summary>
        private static (global::System.Windows.Input.ICommand Value, bool IsUpdated) GetIneligibleRefreshCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.RefreshCommand, true); } else { return default; }; }
        private static void SetIneligibleRefreshCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, global::System.Windows.Input.ICommand b) { var tup_0 = a; if (a != null) { tup_0.RefreshCommand = b; return; } else { return; }; }
        private static object GetIneligibleRefreshCommandSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Same IsRefreshing as GetAddedIsRefreshing. For the same view model, the added and
        /// ineligible getters return identical results.
        /// </summary>
        private static (bool Value, bool IsUpdated) GetIneligibleIsRefreshing(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.IsRefreshing, true); } else { return default; }; }
        private static object GetIneligibleIsRefreshingSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Reads IneligibleVehicleRegistrations. This is a separate property from the added and
        /// removed collections, so each group's list changes on its own.
        /// </summary>
        private static (global::System.Collections.ObjectModel.ObservableCollection<global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListItemViewModel> Value, bool IsUpdated) GetIneligibleVehicleRegistrations(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.IneligibleVehicleRegistrations, true); } else { return default; }; }
        private static void SetIneligibleVehicleRegistrations(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, global::System.Collections.ObjectModel.ObservableCollection<global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListItemViewModel> b) { var tup_0 = a; if (a != null) { tup_0.IneligibleVehicleRegistrations = b; return; } else { return; }; }
        private static object GetIneligibleVehicleRegistrationsSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Reads IsIneligibleEmpty, which is kept apart from the added and removed empty flags.
        /// Nothing in this file derives it from the collection's item count; the accessors only
        /// pass the stored value through.
        /// </summary>
        private static (bool Value, bool IsUpdated) GetIsIneligibleEmpty(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.IsIneligibleEmpty, true); } else { return default; }; }
        private static void SetIsIneligibleEmpty(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, bool b) { var tup_0 = a; if (a != null) { tup_0.IsIneligibleEmpty = b; return; } else { return; }; }
        private static object GetIsIneligibleEmptySource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Third access path to the shared RefreshCommand.
        /// </summary>
        private static (global::System.Windows.Input.ICommand Value, bool IsUpdated) GetRemovedRefreshCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.RefreshCommand, true); } else { return default; }; }
        private static void SetRemovedRefreshCommand(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, global::System.Windows.Input.ICommand b) { var tup_0 = a; if (a != null) { tup_0.RefreshCommand = b; return; } else { return; }; }
        private static object GetRemovedRefreshCommandSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Third read of the shared IsRefreshing flag. For the same view model, all three groups
        /// see the same value.
        /// </summary>
        private static (bool Value, bool IsUpdated) GetRemovedIsRefreshing(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.IsRefreshing, true); } else { return default; }; }
        private static object GetRemovedIsRefreshingSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Reads RemovedVehicleRegistrations. With a null view model it returns (null, false), not
        /// an empty collection.
        /// </summary>
        private static (global::System.Collections.ObjectModel.ObservableCollection<global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListItemViewModel> Value, bool IsUpdated) GetRemovedVehicleRegistrations(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.RemovedVehicleRegistrations, true); } else { return default; }; }
        private static void SetRemovedVehicleRegistrations(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, global::System.Collections.ObjectModel.ObservableCollection<global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListItemViewModel> b) { var tup_0 = a; if (a != null) { tup_0.RemovedVehicleRegistrations = b; return; } else { return; }; }
        private static object GetRemovedVehicleRegistrationsSource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        /// <summary>
        /// Reads IsRemovedEmpty. SetIsRemovedEmpty writes the stored flag directly, so it can
        /// disagree with what RemovedVehicleRegistrations holds unless the view model keeps the two
        /// in step.
        /// </summary>
        private static (bool Value, bool IsUpdated) GetIsRemovedEmpty(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; if (a != null) { return (tup_0.IsRemovedEmpty, true); } else { return default; }; }
        private static void SetIsRemovedEmpty(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a, bool b) { var tup_0 = a; if (a != null) { tup_0.IsRemovedEmpty = b; return; } else { return; }; }
        /// <summary>
        /// Like every Source method, this returns the same view model instance it was given, or
        /// null.
        /// </summary>
        private static object GetIsRemovedEmptySource(global::GarviRex.Forms.Features.VehicleRegistration.ViewModels.VehicleRegistrationListPageViewModel a) { var tup_0 = a; return (((object)tup_0 != null)) ? (object)(tup_0) : null; }
        #pragma warning restore

        private sealed partial class BindingScope
        {
            /// <summary>
            /// Array of values from enclosing scopes. Its length and contents are set by whatever
            /// creates the scope, not in this file.
            /// </summary>
            internal object[] parentValues;
            /// <summary>
            /// The page instance this scope belongs to. It gives a scope a path back to page
            /// members such as slidingTabView.
            /// </summary>
            internal VehicleRegistrationListPage root;
        }
    }
}
