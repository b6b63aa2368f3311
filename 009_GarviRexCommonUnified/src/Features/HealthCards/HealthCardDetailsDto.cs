/*
 * Holds who owns a linked health card, when it was linked, and its reference id.
 */
using System;

namespace GarviRex.Common.Unified.Features.HealthCards;

public class HealthCardDetailsDto
{
	public string Owner { get; set; }
	public DateTimeOffset LinkedDate { get; set; }
	public Guid ReferenceId { get; set; }
}
