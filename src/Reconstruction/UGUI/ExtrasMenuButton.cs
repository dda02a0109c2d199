/*
 * Button for one unlockable extra. Assigning MyReference shows its name, and refreshing shows the
 * lock icon while the object is locked. Pressing an unlocked button looks up the Adventure Creator
 * menu named for the object's archive type, fills its MenuArchiveUI with the object and opens it.
 * For audio extras, it also stops the ambient music and sets a close callback that plays it again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Reconstruction.UGUI
{
    public class ExtrasMenuButton : MonoBehaviour
    {
        #region Inspector Fields

        [SerializeField]
        private ArchiveMenuTypes archiveTypes;

        [SerializeField]
        private Image lockIcon;

        [SerializeField]
        private Text nameLabel;

        #endregion Inspector Fields

        #region Private Members

        private AudioSource ambientMusic;

        #endregion Privative Members

        #region Protected Properties

        private AudioSource AmbientMusic
        {
            get
            {
                // Searches for the tagged object on every access instead of caching it.
                return GameObject.FindGameObjectWithTag("AmbientMusic").GetComponent<AudioSource>();
            }
        }

        #endregion Protected Properties

        #region Public Properties

        // Referencia
        private ObjectToUnlock myReference;

        public ObjectToUnlock MyReference
        {
            private get
            {
                return myReference;
            }

            set
            {
                myReference = value;
                this.nameLabel.text = this.MyReference.VisibleName;
            }
        }

        private AC.Menu ArchiveMenuReference
        {
            get
            {
                // Each access resolves the menu name through archiveTypes from the current
                // reference's archive type.
                return AC.PlayerMenus.GetMenuWithName(this.GetMenuName());
            }
        }

        private MenuArchiveUI ArchiveMenu
        {
            get
            {
                return this.ArchiveMenuReference.canvas.GetComponent<MenuArchiveUI>();
            }
        }

        #endregion Public Properties

        #region Methods

        /// <summary> Refresca los datos del botón de la lista de extras </summary>
        public void RefreshButtonData()
        {
            this.RefreshLockState();
            this.RefreshVisibleName();
        }

        /// <summary> Muestra o no si el objeto está o no desbloqueado </summary>
        private void RefreshLockState()
        {
            // The icon is visible while the object is locked and hidden once it is unlocked.
            this.lockIcon.enabled = !this.MyReference.isUnlocked;
        }

        /// <summary> Cambia el nombre a mostrar </summary>
        private void RefreshVisibleName()
        {
            this.nameLabel.text = this.MyReference.VisibleName;
        }

        /// <summary> Muestra el menú con el objeto correspondiente </summary>
        public void OnPressed(bool isAudio)
        {
            if (!this.myReference.isUnlocked)
            {
                return;
            }

            this.SetArchiveMenu();
            if (isAudio)
            {
                // Ambient music is stopped only for audio extras, so the two do not play together.
                this.AmbientMusic.Stop();
                this.ArchiveMenu.OnCloseMenu = this.HandleCloseArchiveMenu;
            }
        }

        private void SetArchiveMenu()
        {
            this.ArchiveMenu.ShowUnlockeableObject(this.myReference);
            // Clears any callback left by an earlier audio press, so an image press never restarts
            // the music on close.
            this.ArchiveMenu.OnCloseMenu = null;
            this.ArchiveMenuReference.TurnOn(true);
        }

        /// <summary> Busca el nombre del canvas dependiendo del tipo </summary>
        private string GetMenuName()
        {
            // Maps the reference's archive type to a menu name, so MyReference must be set first.
            return this.archiveTypes.GetObjectFromId(this.MyReference.ArchiveType).MenuArchiveName;
        }

        private void HandleCloseArchiveMenu()
        {
            this.AmbientMusic.Play();
        }

        #endregion Methods
    }
}
