/*
 * Pairs one remote data scope with a Selected flag that new instances start as true.
 */
namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    public class RemoteDataScopeDto
    {
        public RemoteDataScopeDto()
        {
            this.Selected = true;
        }
        public VerifyYouRemoteDataScopes Value { get; set; }
        public bool Selected { get; set; }
    }
}
