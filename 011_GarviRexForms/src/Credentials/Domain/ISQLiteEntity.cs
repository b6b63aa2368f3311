/*
 * Gives each stored entity type a shared integer Id property that can be read and set.
 */
namespace GarviRex.Forms.Credentials.Domain
{
    public interface ISQLiteEntity
    {
        int Id { get; set; }
    }
}
