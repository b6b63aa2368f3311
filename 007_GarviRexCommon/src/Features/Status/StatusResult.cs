/*
 * Pairs a name with a status string, both free text.
 */
namespace GarviRex.Common.Features.Status
{
    public class StatusResult
    {
        public string Name { get; set; }
        public string Status { get; set; }
    }
}
