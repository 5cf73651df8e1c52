/// <summary>
/// Holds one string constant, "hint", under the name Hint.
/// </summary>
public static class ConsumableItems {
	public const string Hint="hint";
}
