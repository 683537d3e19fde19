namespace Shared.R
{
	/// <summary>
	/// Sizes in design pixels (1080x1920). Callers pass them where a size in design units is taken
	/// and scaled with Application.GetRealWidth/GetRealHeight.
	/// </summary>
	public class Dimension
	{
		public const int px55 = 55;
		public const int px69 = 69;
		public const int px78 = 78;
		public const int px907_scale = 907;
		public const int px1368_scale = 1368;
	}
}
