/*
 * Runs a consent page that lists the data elements a reader asked for from the stored mDL and
 * reports whether the holder approved. The caller sets Request before OnInitialize runs.
 * OnInitialize matches the request's mDL and AAMVA namespaces against the license's issuer-signed
 * items, formats each match into one or more selectable rows, and replaces RequestedItems with
 * them. ApprovedItems is derived from the rows' selection on each read. Approve or Deny then
 * stores the choice in IsApproved and closes the modal page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Cbor;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.OfflineRetrieval.Response;
using Common.Iso18013.SessionManagers.Present;
using Torvevik.Core.Common.Extensions;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.Mdl.Pages;

public class MdlApprovalPageViewModel : BasePageViewModel
{
    /// <summary>
    /// Stays null until the holder chooses; SetResult sets true or false.
    /// </summary>
    private bool? isApproved;
    private bool isInitialized;
    private IMdlDocumentRequest request;
    /// <summary>
    /// Starts empty rather than null, so ApprovedItems and the duplicate-key check in
    /// AddRequestedItem work before OnInitialize has run.
    /// </summary>
    private ObservableCollection<MdlRequestedItemModel> requestedItems = new ObservableCollection<MdlRequestedItemModel>();

    public MdlApprovalPageViewModel()
    {
        DenyCommand = new AsyncCommand(Deny);
        ApproveCommand = new AsyncCommand(Approve);
    }

    public ICommand DenyCommand { get; set; }

    public ICommand ApproveCommand { get; set; }

    public string ReasonText
    {
        get
        {
            // Falls back to "The reader" when the request carries no reader trust information or
            // the authority has no friendly name.
            return (Request?.ReaderAuthTrust?.AuthorityInfo?.FriendlyName ?? "The reader") +
                   " is requesting to access the following information";
        }
    }

    public bool? IsApproved
    {
        get => isApproved;
        set
        {
            isApproved = value;
            OnPropertyChanged(nameof(IsApproved));
        }
    }

    public IMdlDocumentRequest Request
    {
        get => request;
        set
        {
            request = value;
            OnPropertyChanged(nameof(Request));
            // ReasonText is derived from Request, so its change is raised here too.
            OnPropertyChanged(nameof(ReasonText));
        }
    }

    public ObservableCollection<MdlRequestedItemModel> RequestedItems
    {
        get => requestedItems;
        set
        {
            requestedItems = value;
            OnPropertyChanged(nameof(RequestedItems));
        }
    }

    /// <summary>
    /// This list is rebuilt from the current selection on every read. Rows that share a key (the
    /// date of birth and the coarse age both show birth_date) send it only when all are selected.
    /// </summary>
    public List<MdlApprovedItemModel> ApprovedItems => RequestedItems
        .Where(x => x.IsSelected && RequestedItems.All(y => y.Key != x.Key || y.IsSelected))
        .Select(x => new MdlApprovedItemModel
        {
            Key = x.Key,
            Title = x.Title,
            Description = x.Description
        })
        .ToList();

    public override async Task OnInitialize()
    {
        // The `!= false` test passes when Request, the device request or DocRequests is null, or
        // when there is at least one doc request. An empty DocRequests list or a missing license
        // skips setup and leaves the page with no rows.
        if (App.LicenseMdl != null && Request?.DeviceRequest?.DocRequests?.Any() != false)
        {
            var docRequest = Request?.DeviceRequest?.DocRequests
                ?.FirstOrDefault(x => x.ItemsRequest.DocType == "org.iso.18013.5.1.mDL");

            // A request with no mDL doc type (including a null Request) is denied at once, and the
            // page closes.
            if (docRequest == null)
            {
                await Deny();
                return;
            }

            var mdlRequest = docRequest.ItemsRequest.Namespaces.MdlDataElements;
            var aamvaRequest = docRequest.ItemsRequest.Namespaces.AamvaDataElements;
            var requestedSignedItems = new List<(IIssuerSignedItem, KnownDataElementConfig, bool, string)>();


            // An element is kept only if the request lists its identifier. For a null namespace
            // request the null-conditional chain yields null, IsNullOrWhiteSpace is true, and
            // nothing from that namespace is added. The tuple holds the signed item, its known
            // config, the boolean the request pairs with the element (passed on as keep), and the
            // config key.
            foreach (var signedItem in App.LicenseMdl.NameSpaces?.MdlDataElements?.SignedItems ?? Array.Empty<IIssuerSignedItem>())
            {
                if (!string.IsNullOrWhiteSpace(mdlRequest
                        ?.FirstOrDefault(x => x.Key == signedItem.ElementIdentifier)
                        .Key))
                {
                    var knownItem = KnownDataElements.IsoElements.FirstOrDefault(y => y.Key == signedItem.ElementIdentifier);
                    requestedSignedItems.Add((signedItem, knownItem, mdlRequest.FirstOrDefault(x => x.Key == signedItem.ElementIdentifier).Value, knownItem?.Key));
                }
            }

            foreach (var signedItem in App.LicenseMdl.NameSpaces?.AamvaDataElements?.SignedItems ?? Array.Empty<IIssuerSignedItem>())
            {
                if (!string.IsNullOrWhiteSpace(aamvaRequest
                        ?.FirstOrDefault(x => x.Key == signedItem.ElementIdentifier)
                        .Key))
                {
                    var knownItem = KnownDataElements.AamvaElements.FirstOrDefault(y => y.Key == signedItem.ElementIdentifier);
                    requestedSignedItems.Add((signedItem, knownItem, aamvaRequest.FirstOrDefault(x => x.Key == signedItem.ElementIdentifier).Value, knownItem?.Key));
                }
            }

            // Elements with no entry in KnownDataElements are dropped here, so every later step
            // can dereference the config. Rows come out in the config's SortOrder.
            var requestedItems = requestedSignedItems.Where(x => x.Item2 != null)
                .OrderBy(x => x.Item2.SortOrder);
            var modelItems = new List<MdlRequestedItemModel>();

            foreach (var item in requestedItems)
            {
                AddRequestedItem(modelItems, item.Item1, item.Item2, item.Item3, item.Item4);
            }

            // GetFromRawValue returns null for value types it cannot format, and those rows are
            // removed here.
            RequestedItems = new ObservableCollection<MdlRequestedItemModel>(modelItems.Where(x => x != null));
        }
    }

    private async Task Deny()
    {
        await SetResult(false);
    }

    private async Task Approve()
    {
        // Approval requires the portrait row to be selected. If the request never asked for the
        // portrait, this check fails and only Deny can close the page.
        var hasPortrait = ApprovedItems.Any(x => x.Key == "portrait");
        if (!hasPortrait)
        {
            await DialogService.ShowError(
                "Your portrait image is required to complete this request. If you do not want to share your portrait please deny the request",
                "Portrait required", "Close", null, false);
            return;
        }

        await SetResult(true);
    }

    private async Task SetResult(bool result)
    {
        IsApproved = result;
        // IsApproved is set before the pop, so code observing the modal's close already sees the
        // result.
        await Navigation.PopModalAsync();
    }

    private void AddRequestedItem(List<MdlRequestedItemModel> items, IIssuerSignedItem dataElement,
        KnownDataElementConfig knownItem, bool keep, string key)
    {
        // Checks the currently shown RequestedItems, not the list being built. Rows added earlier
        // in this pass under the same key are therefore not skipped.
        if (RequestedItems.Any(x => x.Key == key))
        {
            return;
        }
        
        var elementIdentifier = dataElement.ElementIdentifier;
        switch (elementIdentifier)
        {
            case "portrait":
                items.Add(new MdlRequestedItemModel("Portrait", "Your portrait image", keep, key));
                break;
            case "signature_usual_mark":
                items.Add(new MdlRequestedItemModel("Portrait", "Your license signature", keep, key));
                break;
            case "driving_privileges":
                // Each privilege becomes its own row, and every row shares the element key.
                // Clearing any of them therefore withholds the whole element when approved items
                // are built.
                var privileges = dataElement.ElementValue as List<DrivingPrivilege>;
                if (privileges != null)
                {
                    foreach (var privilege in privileges)
                    {
                        items.Add(new MdlRequestedItemModel("CLASS", privilege.CategoryCode, keep, key));
                    }
                }

                break;
            // Like driving privileges, each domestic class becomes its own row under the shared
            // element key.
            case "domestic_driving_privileges":
                var domesticPrivileges = dataElement.ElementValue as List<DomesticDrivingPrivilege>;
                if (domesticPrivileges != null)
                {
                    foreach (var privilege in domesticPrivileges)
                    {
                        items.Add(new MdlRequestedItemModel("U.S.A. License Class", privilege.VehicleClass.ClassCode, keep, key));
                    }
                }

                break;
            case "DHS_compliance":
                var dhs = dataElement.ElementValue as string;
                if (dhs != null)
                {
                    // "F" and "N" map to readable text; any other string is shown unchanged. A
                    // non-string value falls through to the generic formatter.
                    items.Add(new MdlRequestedItemModel(knownItem.HumanizedDescription,
                        dhs == "F" ? "Fully Compliant" : (dhs == "N" ? "Not For Federal Use" : dhs), keep, key));
                }
                else
                {
                    items.Add(GetFromRawValue(dataElement, knownItem, keep, key));
                }

                break;
            case "birth_date":
                // Both the date row and the coarse-age row use the birth_date key, so clearing
                // either one withholds the date. A value that is neither date type gives no age
                // row.
                string coarseAge = null;
                if (dataElement.ElementValue is Iso18013DateOnly date)
                {
                    coarseAge = date.Date.UtcDateTime.GetCoarseAge(TimeZoneInfo.Local);
                }
                else if (dataElement.ElementValue is DateTimeOffset dto)
                {
                    coarseAge = dto.UtcDateTime.GetCoarseAge(TimeZoneInfo.Local);
                }

                items.Add(GetFromRawValue(dataElement, knownItem, keep, key));
                if (!string.IsNullOrWhiteSpace(coarseAge))
                {
                    items.Add(new MdlRequestedItemModel("COURSE AGE", coarseAge, keep, key));
                }
                break;
            case "height":
                // The value is treated as centimetres. For 180, feet = floor(5.9055) = 5; the
                // remainder is 180 − 152.4 = 27.6 cm, or 10.87 in, which rounds to 11. The result
                // is 5'11". A value that is not a uint produces no row.
                if (dataElement.ElementValue is uint heightValue)
                {
                    double feet = Math.Floor(0.032808398950131 * heightValue);
                    double inches = Math.Round((0.39370078740157 * (heightValue - (feet / 0.032808398950131))));

                    items.Add(new MdlRequestedItemModel("HEIGHT", $"{feet}'{inches}\"", keep, key));
                }

                break;
            case "weight":
                if (dataElement.ElementValue is uint weightValue)
                {
                    // Kilograms to pounds, rounded to the nearest whole number: 70 gives 154.32,
                    // shown as "154lbs".
                    double lbs = Math.Round(2.2046226218488 * weightValue);
                    items.Add(new MdlRequestedItemModel("WEIGHT", $"{lbs}lbs", keep, key));
                }

                break;
            case "sex":
                if (dataElement.ElementValue is uint sexValue)
                {
                    // Uses the ISO/IEC 5218 codes. Any other number is shown as is.
                    var val = sexValue switch
                    {
                        0 => "Not Known",
                        1 => "Male",
                        2 => "Female",
                        9 => "N/A",
                        _ => sexValue.ToString()
                    };
                    items.Add(new MdlRequestedItemModel("SEX", val, keep, key));
                }

                break;
            default:
                items.Add(GetFromRawValue(dataElement, knownItem, keep, key));
                break;
        }
    }

    /// <summary>
    /// Formats by the value's runtime type and returns null for anything unlisted. knownItem is
    /// never null here because OnInitialize filtered out unknown elements.
    /// </summary>
    private MdlRequestedItemModel GetFromRawValue(IIssuerSignedItem dataElement, KnownDataElementConfig knownItem,
        bool keep, string key)
    {
        switch (dataElement.ElementValue)
        {
            case string:
                return new MdlRequestedItemModel(knownItem.HumanizedDescription, (string)dataElement.ElementValue, keep,
                    key);
            case Iso18013DateOnly:
                return new MdlRequestedItemModel(knownItem.HumanizedDescription,
                    ((Iso18013DateOnly)dataElement.ElementValue).ToString(), keep, key);
            case DateTimeOffset:
                return new MdlRequestedItemModel(knownItem.HumanizedDescription,
                    $"{(DateTimeOffset)dataElement.ElementValue:yyyy-MM-dd}", keep, key);
            case uint:
                return new MdlRequestedItemModel(knownItem.HumanizedDescription,
                    ((uint)dataElement.ElementValue).ToString(), keep, key);
            case bool:
                return new MdlRequestedItemModel(knownItem.HumanizedDescription,
                    ((bool)dataElement.ElementValue).ConvertToYesNo(), keep, key);
            default:
                return null;
        }
    }
}

/// <summary>
/// A flat snapshot of one approved row, built fresh by ApprovedItems. Its strings default to empty
/// rather than null.
/// </summary>
public class MdlApprovedItemModel
{
    public string Key { get; set; } = string.Empty;
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
}
