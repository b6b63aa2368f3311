namespace GarviRex.Forms.Extensions
{
	public static class FirebaseExtensions
	{
		/// <summary>
		/// Case-sensitive substring check on "garvirex". Null is treated as empty and gives false.
		/// </summary>
		public static bool IsFirebaseLink(this string s)
		{
			var url = s ?? "";
			return url.Contains("garvirex");
		}
	}
}
