/*
 * Wraps the rating flow for a scene object. On enable it builds one RateUs from the serialized
 * config. Each TryAskForRating call subscribes a one-shot finish handler, which runs the
 * configured follow-up action list once the prompt ends or is skipped.
 */
using UnityEngine;

namespace AC
{
    public class RateUsController : MonoBehaviour
    {
        [SerializeField] private RateUsConfig config;
        [SerializeField] private ActionList actionAfterRate;

        private RateUs rateUs;

        void OnEnable()
        {
            if (rateUs == null)
            {
                rateUs = new RateUs(config);
            }
        }

        public void TryAskForRating()
        {
            rateUs.RateFinished += HandleRateFinished;
            rateUs.TryAskForRating();
        }

        private void HandleRateFinished()
        {
            rateUs.RateFinished -= HandleRateFinished;
            if (actionAfterRate != null)
            {
                actionAfterRate.Interact(0, false);
            }
        }
    }
}
