namespace Utils.Debugger
{
	/// <summary>
	/// Kinds of messages that the Logger can enable, disable and colour one by one.
	/// </summary>
	public enum DebugLogType
	{
		Tracking,
		Objectives
	}
}
