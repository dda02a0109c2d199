/*
 * Shows or hides a facial-expression sprite on the first Image found on this object or its
 * children, caching that Image in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Reconstruction.UGUI
{
    public class FacialExpressionUI : MonoBehaviour
    {
        #region Private

        private Image facialImage;

        #endregion Private

        #region Methods

        private void Awake()
        {
            // GetComponentInChildren includes this object itself and returns the first active
            // Image.
            this.facialImage = this.gameObject.GetComponentInChildren<Image>();
        }

        public void ShowSprite(Sprite facialExpression)
        {
            this.facialImage.enabled = true;
            this.facialImage.sprite = facialExpression;
        }

        public void HideSprite()
        {
            this.facialImage.sprite = null;
            this.facialImage.enabled = false;
        }

        #endregion Methods
    }
}
