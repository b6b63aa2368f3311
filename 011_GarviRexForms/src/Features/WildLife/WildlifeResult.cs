namespace GarviRex.Forms.Models.Wildlife
{
    /// <summary>
    /// Outcome of a wildlife action: Error is set when it failed, and Message then says why.
    /// </summary>
    public class WildlifeResult
    {
        public bool Error { get; set; }

        public string Message { get; set; }
    }
}
