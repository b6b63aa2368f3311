/*
 * Appearing and disappearing hooks return Task, so implementers can run asynchronous work and
 * callers can await it.
 */
namespace GarviRex.Forms.Features
{
    using System.Threading.Tasks;

    public interface ILifecycleEvents
    {
        Task OnAppearing();

        Task OnDisappearing();
    }
}
