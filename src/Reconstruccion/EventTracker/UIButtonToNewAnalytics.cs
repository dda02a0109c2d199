/*
 * Clicking this UI element clears the local analytics file through EventTrackerHelper.Reset.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Reconstruccion.EventTracker
{
	public class UIButtonToNewAnalytics : MonoBehaviour, IPointerClickHandler
	{
		public void OnPointerClick( PointerEventData eventData )
		{
			EventTrackerHelper.Reset();
		}
	}
}
