namespace GarviRex.Forms.Helpers
{
    /// <summary>
    /// Diagnostic logging choice kept behind App.DiagnosticLogs; with FullDiagnostics the
    /// presentation log sink records every log event, not only the credential ones.
    /// </summary>
    public class LoggingState
    {
        public bool FullDiagnostics { get; set; }
    }
}
