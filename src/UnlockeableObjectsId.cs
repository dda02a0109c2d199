/// <summary>
/// Archive extras that the player can unlock.
/// </summary>
public enum UnlockeableObjectsId
{
    Object_1,
    Object_2,
    Object_3
}
