/*
 * Renewal request that adds a subtotal, card type and number, and a processing date to the base
 * renewal fields.
 */
using System;

namespace GarviRex.Common.Unified.Features.Renewals
{
	public class CredentialProcessRenewalDto : CredentialRenewalDto
	{
		public decimal SubTotal { get; set; }
		public string CreditCardType { get; set; }
		public string CreditCardNumber { get; set; }
		public DateTime ProcessDate { get; set; }
	}
}
