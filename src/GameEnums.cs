/// <summary>
/// The PlayerPrefs keys.
/// </summary>
public class GameEnums
{
	public const string Totalscore = "Totalscore";
	public const string timeRemained = "timeRemained";
	public const string TotalUnlockedLevs = "TotalUnlockedLevs";
}
