/// <summary>
/// Distinguishes standard achievements (0) from incremental ones (1).
/// </summary>
public enum GPAchievementType {
	TYPE_STANDARD, 
	TYPE_INCREMENTAL
}
