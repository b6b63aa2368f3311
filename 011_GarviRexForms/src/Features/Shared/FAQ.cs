/*
 * Plain data pair of one question and its answer text.
 */
namespace GarviRex.Forms.Features.Shared
{
    public class FAQ
    {
        public string Question { get; set; }
        public string Answer { get; set; }

    }
}
