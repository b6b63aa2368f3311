/*
 * Loads all content, reporting success, or one JSON file deserialized as T.
 */
namespace GarviRex.Forms.PlatformServices
{
    public interface IContentLoader
    {
        bool LoadAllContent();
        T LoadContent<T>(string jsonFileName);
    }
}
