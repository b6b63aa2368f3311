/*
 * Order page for duplicates: the base order page driven by DuplicateOrderViewModel.
 */
using GarviRex.Forms.Features.OrderWorkflow;
namespace GarviRex.Forms.Features.Duplicate
{
    public class DuplicateOrderPage : ProcessOrderPage
    {
        public DuplicateOrderPage(DuplicateOrderViewModel viewModel) : base(viewModel)
        {

        }
    }
}
