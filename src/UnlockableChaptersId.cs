/// <summary>
/// Chapters in play order, numbered from 0; the chapter selector compares them with counts.
/// </summary>
public enum UnlockableChaptersId
{
    Chapter_1 = 0,
    Chapter_2 = 1,
    Chapter_3 = 2
}
