/// <summary>
/// Activity result codes: OK is -1, canceled is 0, and user codes start at 1.
/// </summary>
public enum AdroidActivityResultCodes {
	RESULT_OK = -1, 
	RESULT_CANCELED = 0, 
	RESULT_FIRST_USER= 1
}
