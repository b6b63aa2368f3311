/*
 * Holds one fee row. The constructor sets the name and amount, and callers set the display text
 * and the free and total flags separately.
 */
namespace GarviRex.Forms.Features.OrderWorkflow
{
    public class FeeListItem
    {
        public FeeListItem(string name, decimal fee)
        {
            Name = name;
            Fee = fee;
        }

        public string Name { get; set; }

        public string DisplayFee { get; set; }

        public decimal Fee { get; set; }

        public bool IsFree { get; set; }

        public bool IsTotal { get; set; }
    }
}
