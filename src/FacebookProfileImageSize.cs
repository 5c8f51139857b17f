/// <summary>
/// Lowercase profile image size names: large, normal, small and square.
/// </summary>
public enum FacebookProfileImageSize {
	large,
	normal,
	small,
	square
}
