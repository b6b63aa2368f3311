/*
 * A data object that carries a single session token string.
 */
namespace GarviRex.Forms.Network
{
    public class FaceTecSessionTokenDto
    {
        public string Token { get; set; }
    }
}
