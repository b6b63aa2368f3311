namespace Common.Iso18013.SessionManagers
{
    /// <summary>
    /// Refers to the end of the session
    /// </summary>
    public interface IMdlSessionResult
    {
        /// <summary>
        /// True when the session was ended by the remote party
        /// </summary>
        bool RemoteClosed { get; }
    }
}
