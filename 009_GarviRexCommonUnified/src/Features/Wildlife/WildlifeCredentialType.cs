namespace GarviRex.Common.Unified.Features.Wildlife
{
    /// <summary>
    /// Tag is 0 and the default. Values follow declaration order, so add new types only at the end
    /// if the numbers are persisted.
    /// </summary>
    public enum WildlifeCredentialType
    {
        /// <summary>
        /// Represents a reference to a wildlife and fisheries license. Wildlife and fisheries licenses can also 
        /// contain explicit tags, in the form of URLs included in elements.
        /// </summary>
        Tag,
        /// <summary>
        /// Explicit set of information about a product, in a structured form. At this time the format of this information is unknown. 
        /// </summary>
        Product,
        /// <summary>
        /// Explicit set of information describing the sustainability or fair trade information.
        /// </summary>
        Certification
    }
}
