/*
 * Pairs a remote data scope with a Selected flag that starts as true.
 */
namespace GarviRex.Common.Features.VerifyYouRemote {
    public class RemoteDataScopeDto {
        public RemoteDataScopeDto() {
            Selected = true;
        }
        public VerifyYouRemoteDataScopes Value { get; set; }
        public bool Selected { get; set; }
    }
}
