/// <summary>
/// Names the twelve months in order, with JANUARY as 0 and DECEMBER as 11.
/// </summary>
public enum AndroidMonth {

	JANUARY,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY ,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER ,
	DECEMBER
}
