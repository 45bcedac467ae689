/// <summary>
/// Holds achievement id constants so game code can refer to them by name.
/// </summary>
public static class GPGSIds 
{
	public const string achievement_erfolg1 = "ACHIEVEMENT_ID_PLACEHOLDER";
}
