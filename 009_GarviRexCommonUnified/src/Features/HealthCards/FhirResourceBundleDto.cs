/*
 * Models a FHIR Bundle for JSON. The constructor presets resourceType "Bundle" and type
 * "collection", and deserialized values overwrite them. Each Entry pairs a fullUrl with a
 * resource.
 */
using GarviRex.Common.Unified.Features.HealthCards.Fhir;
using Newtonsoft.Json;

namespace GarviRex.Common.Unified.Features.HealthCards;

public class FhirResourceBundleDto
{
	public FhirResourceBundleDto()
	{
		type = "collection";
		resourceType = "Bundle";
	}

	public string resourceType { get; set; }
	public string type { get; set; }

	public Entry[] entry { get; set; }
}

public class Entry
{
	public string fullUrl { get; set; }

	/// <summary>
	/// Json.NET cannot build an interface-typed property by itself, so FhirResourceJsonConverter
	/// reads and writes this resource.
	/// </summary>
	[JsonConverter(typeof(FhirResourceJsonConverter))]
	public IFhirResource resource { get; set; }
}

public class Resource
{
	public string resourceType { get; set; }
}
