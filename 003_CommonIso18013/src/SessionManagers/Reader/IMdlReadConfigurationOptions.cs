namespace Common.Iso18013.SessionManagers.Reader
{
    /// <summary>
    /// Read configuration passed to IMdlReadSessionFactory.Configure.
    /// </summary>
    public interface IMdlReadConfigurationOptions
    {
        MdlReadDebugOptions DebugOptions { get; }
    }
}
