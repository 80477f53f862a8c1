public enum PageState
{
	INGAME,
	PAUSED,
	LEVEL_COMPLETE,
	LEVEL_FAIL,
	LEVEL_SELECTION,
	UPGRADE
}

/// <summary>
/// Never null, and lives across scene loads.
/// </summary>
public class GameManager
{
	public static readonly GameManager Instance = new GameManager();
	public PageState currentState;
}
