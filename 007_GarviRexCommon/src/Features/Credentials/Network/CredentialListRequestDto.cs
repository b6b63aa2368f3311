/*
 * Request type for listing credentials; it has no members.
 */
namespace GarviRex.Common.Features.Credentials.Network;

public class CredentialListRequestDto
{

}
