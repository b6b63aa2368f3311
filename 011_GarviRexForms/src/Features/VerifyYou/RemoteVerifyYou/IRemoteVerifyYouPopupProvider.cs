/*
 * Shows remote verification popups: one opened from a link token with an optional closing
 * callback, and one for approval given a code, a link token and a contract.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.VerifyYouRemote;

namespace GarviRex.Forms.Features.VerifyYou.RemoteVerifyYou
{
    public interface IRemoteVerifyYouPopupProvider
    {
        Task ShowRemoteVerifyYouPopupFromLink(string linkToken, Action onPopupClosing = null);
        Task DisplayRemoteVerifyApprovalPopup(string code, string linkToken, VerifyYouRemoteContract contract);
    }
}
