/// <summary>
/// Tells two characters apart; Character_1 is 0, the value of an unset field.
/// </summary>
public enum CharacterTypeId
{
    Character_1,
    Character_2
}
