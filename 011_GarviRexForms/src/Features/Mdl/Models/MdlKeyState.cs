namespace GarviRex.Forms.Features.Mdl.Models
{
    /// <summary>
    /// Which of the two device key slots holds the current mDL key.
    /// </summary>
    public class MdlKeyState
    {
        public bool IsKeyA { get; set; }
    }
}
