namespace GarviRex.Forms.PlatformServices
{
    /// <summary>
    /// Platform implementations lock the screen to one orientation when called.
    /// </summary>
    public interface IOrientationHandler
    {
        /// <summary>
        /// Forces landscape orientation
        /// </summary>
        void ForceLandscape();


        /// <summary>
        /// Forces portrait orientation
        /// </summary>
        void ForcePortrait();
    }
}
