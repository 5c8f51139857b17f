/// <summary>
/// Selects a GLOBAL (0) or FRIENDS (1) collection of entries.
/// </summary>
public enum GPCollectionType {
	GLOBAL = 0, 
	FRIENDS= 1
}
