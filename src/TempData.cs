/// <summary>
/// Play state read statically; the tests show the region check waits while the state is Playing.
/// </summary>
public enum GameState
{
	NotPlaying,
	Playing
}

public static class TempData
{
	public static GameState GameState;
}
