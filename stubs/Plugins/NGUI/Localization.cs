// Stands in for NGUI's Localization: the known languages and the chosen one. No strings are
// translated here.
public static class Localization {
	public static string[] knownLanguages = { "English", "Vietnamese" };
	public static string language = "English";
}
