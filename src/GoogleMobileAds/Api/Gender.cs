namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Passed as part of an ad request to indicate the gender of a user.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is the default value, because the first enum member equals zero.
		/// </summary>
		Unknown,
		Male,
		Female
	};
}
