namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Screen positions that a banner can be placed at.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Fixed screen anchors for a banner, passed in when the banner view is created.
		/// </summary>
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	};
}
