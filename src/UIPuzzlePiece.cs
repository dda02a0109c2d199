/*
 * Draggable puzzle piece. Initialize tweens it to its scatter point and enables dragging once that
 * tween completes; while dragging, it follows the mouse. On drop it snaps to its final position
 * when within distanceSensibilityToSnap of it, which locks further drags, or else it tweens back
 * to the scatter point. Each case plays a random clip from its own set and raises
 * PiecePositionated.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class UIPuzzlePiece : MonoBehaviour
{
    /// <summary>
    /// Raised after every drop, right or wrong.
    /// </summary>
    public Action PiecePositionated;

    [SerializeField, Header("Logic")]
    private Transform finalPosition;

    [SerializeField]
    private Ease animationEase;

    [SerializeField, Header("Sound")]
    private AudioClip[] correctSoundClips;

    [SerializeField]
    private AudioClip[] errorSoundClips;

    #region Private

    private Vector3 initialPos;
    private Transform myTransform;
    private bool isReadyToDrag;
    private AudioSource myAudioSource;

    [SerializeField]
    private float distanceSensibilityToSnap = 2f;

    [SerializeField, Header("Animation")]
    private float goToFinalPositionAnimationDuration = .5f;

    [SerializeField]
    private float pieceStartAnimDuration = 1.5f;

    [SerializeField]
    private float pieceGoBackDuration = 1f;

    [SerializeField]
    private Ease pieceAnimationEase = Ease.Linear;

    #endregion Private

    #region Property

    public bool IsInCorrectPosition
    {
        get;
        private set;
    }

    #endregion Property

    #region Methods

    private void Awake()
    {
        // Cached here; OnDrag and OnDrop do nothing until it is set.
        myTransform = this.transform;
    }

    public void OnDrag()
    {
        if (myTransform == null || !isReadyToDrag)
        {
            return;
        }

        // Kills running tweens so a return or start tween does not pull the piece away from the
        // pointer.
        myTransform.DOKill();
        myTransform.position = Input.mousePosition;
    }

    public void OnDrop()
    {
        if (myTransform == null || !isReadyToDrag)
        {
            return;
        }

        // Compared in the units of transform.position, which OnDrag fills from mouse screen
        // coordinates. With the default of 2, a drop 1.5 away snaps and a drop 3 away goes back.
        if (Vector3.Distance(myTransform.position, finalPosition.position) > distanceSensibilityToSnap)
        {
            OnIncorrectPosition();
        }
        else
        {
            OnCorrectPosition();
        }
    }

    private void OnIncorrectPosition()
    {
        this.IsInCorrectPosition = false;

        myTransform.DOMove(initialPos, pieceGoBackDuration).SetEase(animationEase);
        // Random.Range with integers excludes the upper bound, so the index runs from 0 to Length
        // - 1.
        myAudioSource.PlayOneShot(errorSoundClips[UnityEngine.Random.Range(0, errorSoundClips.Length)]);

        if (this.PiecePositionated != null)
        {
            this.PiecePositionated();
        }
    }

    private void OnCorrectPosition()
    {
        this.IsInCorrectPosition = true;
        // Dragging is disabled, so a placed piece stays put until Initialize runs again.
        isReadyToDrag = false;

        myTransform.DOKill();
        myTransform.DOMove(finalPosition.position, goToFinalPositionAnimationDuration);
        myAudioSource.PlayOneShot(correctSoundClips[UnityEngine.Random.Range(0, correctSoundClips.Length)]);

        if (this.PiecePositionated != null)
        {
            this.PiecePositionated();
        }
    }

    public void Initialize(Vector3 newPosition, AudioSource audioSource)
    {
        this.IsInCorrectPosition = false;

        myTransform.DOKill();

        myTransform.DOMove(newPosition, pieceStartAnimDuration)
                    .SetEase(pieceAnimationEase)
                    .OnComplete(this.ActivateDrag);

        // Stored as the point that wrong drops return to.
        initialPos = newPosition;
        myAudioSource = audioSource;
    }

    private void ActivateDrag()
    {
        isReadyToDrag = true;
    }

    /// <summary>
    /// Jumps at once, without a tween. A running start tween goes on from here, which is how
    /// InitializePieces scatters the pieces, and the piece counts as placed only once dropped.
    /// </summary>
    public void MoveToFinal()
    {
        this.IsInCorrectPosition = false;
        myTransform.position = finalPosition.position;
    }

    #endregion Methods
}
