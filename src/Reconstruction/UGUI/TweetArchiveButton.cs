/*
 * Tweet button for archive objects. Its text is the object name, the fixed message and the
 * hashtag, followed on a new line by the callback URL that MenuArchiveUI sets per object.
 */
using UnityEngine;

namespace Reconstruction.UGUI
{
    public class TweetArchiveButton : TweetButton
    {
        [Header("Archive Data")]
        [SerializeField] private string message = "Encontré esto en Reconstrucción";
        private string archiveObjectName;

        public string ArchiveObjectName
        {
            get
            {
                return archiveObjectName;
            }
            set
            {
                archiveObjectName = value;
            }
        }

        protected override string ComposedText
        {
            get
            {
                return archiveObjectName + " " + message + " " + Hashtag + "\n" + CallbackUrl;
            }
        }
    }
}
