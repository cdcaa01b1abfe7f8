using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        // MOVEMENT AND ROTATION SEQUENCE //
        //----------------------------------------------------
        Sequence s = DOTween.Sequence();
        s.Append(target.DOMoveY(2, 1)) // Moves the target's Y position to 2
            .Join(target.DORotate(new Vector3(0f, 135, 0f), 1)) // Also rotates the target to 135 degrees on Y
            .Append(target.DOScaleY(0.2f, 1)) // Scales the target's Y axis to 0.2
        .Insert(0f, target.DOMoveX(4f, s.Duration()).SetRelative())  // Inserts a relative X movement at the start of the sequence, lasting the sequence's current duration
        .SetLoops(4, LoopType.Yoyo); // Sets the loop count to 4 and the loop type to Yoyo.

    }
}
