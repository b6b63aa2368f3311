namespace GarviRex.Common.Unified.Features.VerifyYou
{
	/// <summary>
	/// A company the user scans for. Companies are the same when their Id is, so a list from a
	/// later sync can be compared with the stored one; the name is what a picker shows.
	/// </summary>
	public class VerifyYouProCompanyContract
	{
		public VerifyYouProCompanyContract()
		{
		}

		public VerifyYouProCompanyContract(int id, string name)
		{
			Id = id;
			Name = name;
		}

		public int Id { get; set; }
		public string Name { get; set; }

		public override bool Equals(object obj) => obj is VerifyYouProCompanyContract other && other.Id == Id;

		public override int GetHashCode() => Id.GetHashCode();

		public override string ToString() => Name;
	}
}
