/*
 * Holds the document type identifier for ISO 18013-5 mDL documents.
 */
namespace Common.Iso18013.OfflineRetrieval;

public static class KnownDocumentTypes
{
    public const string IsoMdl = "org.iso.18013.5.1.mDL";
}
