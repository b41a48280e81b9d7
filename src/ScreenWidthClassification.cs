/// <summary>
/// Two width classes, WIDE and NARROW, used to classify the screen width.
/// </summary>
public enum ScreenWidthClassification
{
	WIDE,
	NARROW
}
