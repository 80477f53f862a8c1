public class AdIDs
{
	/// <summary>
	/// The game's Android package name; GPlus appends it to the store address.
	/// </summary>
	public const string GamePackageName = "com.flightgame.plane";
}
