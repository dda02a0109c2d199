/// <summary>
/// Kinds of archive extras; each is shown by its own archive menu.
/// </summary>
public enum ArchiveMenuTypeId
{
    Image,
    Audio
}
