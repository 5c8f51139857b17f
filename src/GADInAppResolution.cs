/// <summary>
/// Resolution codes: 0 success, 1 failure, 2 invalid product, 3 cancelled.
/// </summary>
public enum GADInAppResolution {
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3
}
