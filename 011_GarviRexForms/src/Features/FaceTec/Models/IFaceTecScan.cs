/*
 * Defines one asynchronous Scan call that yields a FaceTecScanResult for callers to await.
 */
using System.Threading.Tasks;

namespace GarviRex.Forms.Features.FaceTec.Models
{
    public interface IFaceTecScan
    {
        Task<FaceTecScanResult> Scan();
    }
}
