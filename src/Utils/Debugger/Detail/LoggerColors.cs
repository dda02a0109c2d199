namespace Utils.Debugger.Detail
{
	/// <summary>
	/// Rich-text colour names; FormattedLogger writes the member name into a color tag.
	/// </summary>
	public enum LoggerColors
	{
		white,
		red,
		green,
		blue,
		yellow,
		cyan,
		orange
	}
}
