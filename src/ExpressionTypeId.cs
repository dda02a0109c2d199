/// <summary>
/// Expression kinds; Neutral is 0, so an unset field reads as Neutral.
/// </summary>
public enum ExpressionTypeId
{
    Neutral,
    Happy,
    Sad
}
