/// <summary>
/// Subtitle background kinds; Default is 0, the value an unset field takes.
/// </summary>
public enum SubtitleBackgroundId
{
    Default,
    Thought
}
