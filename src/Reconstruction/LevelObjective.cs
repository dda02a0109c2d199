/*
 * Serializable objective record whose description text follows the current language and whose
 * completion flag can only be set, never cleared.
 */
using System;
using UnityEngine;
using AC;

namespace Reconstruction
{
    [Serializable]
    public class LevelObjective
    {   
        public string shortName;
        public string description;
        public string translatedDescription;

        /// <summary>
        /// Private and without SerializeField, so Unity serialization skips it and it starts false.
        /// </summary>
        bool isCompleted;

        public bool IsCompleted
        {
            get
            {
                return isCompleted;
            }
        }

        public void Complete()
        {
            isCompleted = true;
        }

        public string Description {
            get {
                // Only the language named "Original" gets description; every other language gets
                // translatedDescription.
                if (Options.GetLanguageName () == "Original") {
                    return description;
                } else {
                    return translatedDescription;
                }
            }
        }
    }
}
