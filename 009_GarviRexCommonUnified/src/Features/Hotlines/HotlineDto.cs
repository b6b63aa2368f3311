/*
 * Holds a hotline's contact channels. The derived flags report whether exactly one of phone, text
 * or website is present.
 */
namespace GarviRex.Common.Unified.Features.Hotlines
{
	public class HotlineDto
	{
		public string Name { get; set; }
		public string Description { get; set; }
		public string PhoneNumber { get; set; }
		public string TextNumber { get; set; }
		public string Website { get; set; }
		public string Category { get; set; }
		/// <summary>
		/// This is true when no channel or at least two channels are set. For example, phone plus
		/// website gives true, and all three empty also gives true.
		/// </summary>
		public bool HasMultipleOptions => !OnlyCall && !OnlyText && !OnlyVisit;
		public bool OnlyCall => !string.IsNullOrEmpty(PhoneNumber) && string.IsNullOrEmpty(TextNumber) && string.IsNullOrEmpty(Website);
		public bool OnlyText => !string.IsNullOrEmpty(TextNumber) && string.IsNullOrEmpty(PhoneNumber) && string.IsNullOrEmpty(Website);
		public bool OnlyVisit => !string.IsNullOrEmpty(Website) && string.IsNullOrEmpty(PhoneNumber) && string.IsNullOrEmpty(TextNumber);
	}
}
