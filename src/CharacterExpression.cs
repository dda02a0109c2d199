/*
 * Serializable record that pairs a character ID and an expression ID with a sprite, set in the
 * Inspector and exposed read-only through properties.
 */
using UnityEngine;

[System.Serializable]
public class CharacterExpression
{
    #region Inspector Fields

    [SerializeField]
    private CharacterTypeId chatacterId;

    [SerializeField]
    private ExpressionTypeId expressionId;

    [SerializeField]
    private Sprite image;

    #endregion Inspector Fields

    #region Properties

    public CharacterTypeId ChatacterId => this.chatacterId;

    public ExpressionTypeId ExpressionId => this.expressionId;

    public Sprite Image => this.image;

    #endregion Properties
}
