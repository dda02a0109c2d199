/*
 * Runs a timed drag-and-drop puzzle on a UI panel. Setting IsActive shows or hides the panel,
 * resets the timer label and snaps every piece to its solved spot. StartGame then shuffles the
 * start points, sends each piece there and begins the countdown. Each drop a piece reports
 * triggers a check of all pieces. Once every piece is in place, the panel closes after
 * waitTimeAtEnd; if the countdown reaches zero first, the panel closes at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PuzzleController : MonoBehaviour
{
    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private Text currentTimeLabel;

    #region Inspector Fields

    [Header("References")]
    [SerializeField()]
    private List<Transform> piecesStartPoint = new List<Transform>();

    [SerializeField()]
    private List<UIPuzzlePiece> pieces = new List<UIPuzzlePiece>();

    [SerializeField()]
    private float puzzleTimeInSeconds = 30f;

    [SerializeField()]
    private float waitTimeAtEnd = 2f;

    #endregion Inspector Fields

    private bool isInitialized = false;

    private bool isActive;

    private float currentPuzzleTime;

    private bool puzzleComplete;

    public bool IsActive
    {
        get { return this.isActive; }
        set
        {
            this.isActive = value;
            this.gameObject.SetActive(value);

            if (isActive)
            {
                // F0 rounds to a whole number, so 30 shows as 30 and 12.6 as 13.
                currentTimeLabel.text = puzzleTimeInSeconds.ToString("F0");

                pieces.ForEach(p => p.MoveToFinal());
            }
        }
    }

    public bool PuzzleComplete => puzzleComplete;

    #region Methods

    private void Awake()
    {
        this.IsActive = false;
    }

    private void Update()
    {
        if (isInitialized)
        {
            currentPuzzleTime -= Time.deltaTime;

            // Closing resets the time before UpdateText runs, so the label shows the full duration
            // again.
            if (currentPuzzleTime <= 0)
            {
                this.DeactivatePuzzle();
            }

            this.UpdateText();
        }
    }

    private void UpdateText()
    {
        currentTimeLabel.text = currentPuzzleTime.ToString("F0");
    }

    public void StartGame()
    {
        isInitialized = true;

        this.InitializePieces();
        this.currentPuzzleTime = this.puzzleTimeInSeconds;
    }

    public void DeactivatePuzzle()
    {
        this.IsActive = false;
        isInitialized = false;
        this.currentPuzzleTime = this.puzzleTimeInSeconds;
    }

    #endregion Methods

    #region Private

    private void InitializePieces()
    {
        this.Shuffle(this.piecesStartPoint);

        // Start points are paired with pieces by index, so pieces needs at least as many entries
        // as piecesStartPoint.
        for (int i = 0; i < piecesStartPoint.Count; i++)
        {
            pieces[i].Initialize(piecesStartPoint[i].position, audioSource);
            // Removed first so a puzzle started again does not handle each piece twice.
            pieces[i].PiecePositionated -= this.OnPiecePositionated;
            pieces[i].PiecePositionated += this.OnPiecePositionated;
            pieces[i].MoveToFinal();
        }
    }

    private void OnPiecePositionated()
    {
        // This also runs after wrong drops, so puzzleComplete is recomputed against the whole list
        // after every drop.
        this.puzzleComplete = pieces.FindAll(p => p.IsInCorrectPosition == false).Count == 0;

        if (puzzleComplete)
        {
            // Stops any earlier wait, so only one delayed close is pending.
            this.StopAllCoroutines();
            this.StartCoroutine(this.WaitAndEndPuzzle());
        }
    }

    private IEnumerator WaitAndEndPuzzle()
    {
        yield return new WaitForSeconds(waitTimeAtEnd);

        this.DeactivatePuzzle();
    }

    private void Shuffle<T>(List<T> list)
    {
        int n = list.Count;
        System.Random rnd = new System.Random();
        while (n > 1)
        {
            // Fisher-Yates: k lies in 0..n-1 and is swapped with the last unshuffled slot. With
            // three items, n goes from 3 to 2 and then from 2 to 1.
            int k = (rnd.Next(0, n) % n);
            n--;
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }
    #endregion Private
}
