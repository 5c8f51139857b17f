/// <summary>
/// Int-backed dialog outcomes numbered 0 to 5, from YES through CLOSED.
/// </summary>
public enum AndroidDialogResult:int  {
	YES = 0, 
	NO = 1, 
	RATED = 2, 
	REMIND = 3, 
	DECLINED = 4,
	CLOSED = 5

}
