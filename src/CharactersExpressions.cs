/*
 * ScriptableObject asset that holds a list of character expressions and looks up the entry for a
 * given character and expression pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharactersExpressions : ScriptableObject
{
    [SerializeField]
    private List<CharacterExpression> charactersExpressions = new List<CharacterExpression>();

    public CharacterExpression GetExpressionByIds(CharacterTypeId characterId, ExpressionTypeId expressionId)
    {
        var characterExpression = this.charactersExpressions.Find(ce => ce.ChatacterId == characterId && ce.ExpressionId == expressionId);
        if (characterExpression == null)
        {
            Debug.LogWarning("The characterId " + characterId.ToString() + " with  expressionId " + expressionId.ToString() + " not found.");
            // Returns a fresh empty entry instead of null, so callers always get an object, whose
            // Image is then null.
            return new CharacterExpression();
        }
        return characterExpression;
    }
}
