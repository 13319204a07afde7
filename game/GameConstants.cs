/// <summary>
/// Holds one static flag, which stays false until other code sets it.
/// </summary>
public static class GameConstants
{
	public static bool soomlaInit = false;
}
