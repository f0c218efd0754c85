/*
 * Slides a UI element's local position along an AnimationCurve. It moves either between startPoint
 * and the position the element had at Awake, or between that position and a point offset from it
 * by relativeStartPoint. Enabling the object plays the inward animation, while basicMove and
 * relativeMove play the direction chosen by index. Each coroutine steps a clamped timer every
 * frame and evaluates the curve at the elapsed fraction. Because the lerp is unclamped, curve
 * values outside 0 to 1 overshoot the endpoints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_BasicAnimationMove : MonoBehaviour
{
    //just copy this script for each new axis of animation you desire.
    public AnimationCurve animation1;
    public float transitionTime = 1f;
    public Vector3 startPoint;
    public Vector3 endPoint;
    public float optionalTransitionTimeOut;


    [SerializeField]
    private bool relativeAnimation;
    [SerializeField]
    private Vector3 relativeStartPoint;
    RectTransform rect;

    void Awake()
    {
        rect = GetComponent<RectTransform>();
        // The inspector value of endPoint is replaced with the element's laid-out position, which
        // becomes the animation's resting point.
        endPoint = rect.localPosition;
    }

    void Start()
    {

    }

    private void OnEnable()
    {
        if (relativeAnimation == false)
        {
            StartCoroutine(moveAnimation(1));
        }
        else
        {
            StartCoroutine(relativeAnimationCoRu(1));
        }
    }

    public void basicMove(int index)
    {
        StartCoroutine(moveAnimation(index));
    }

    public void relativeMove(int index) {
        StartCoroutine(relativeAnimationCoRu(index));
    }

    IEnumerator moveAnimation(int index)
    {
        float timerX = 0f;
        // The timer is clamped so the last frame evaluates the curve at exactly 1. A
        // transitionTime of zero or less skips the loop and leaves the position unchanged.
        while (timerX < transitionTime)
        {
            timerX += Time.deltaTime;
            if (timerX >= transitionTime)
            {
                timerX = transitionTime;
            }
            // Index 0 plays from end to start. Index 1 and every other value play from start to
            // end.
            if (index == 1)
            {
                rect.localPosition = Vector3.LerpUnclamped(startPoint, endPoint, animation1.Evaluate(timerX / transitionTime));
            }
            else if (index == 0)
            {
                rect.localPosition = Vector3.LerpUnclamped(endPoint, startPoint, animation1.Evaluate(timerX / transitionTime));
            }
            else
            {
                rect.localPosition = Vector3.LerpUnclamped(startPoint, endPoint, animation1.Evaluate(timerX / transitionTime));
            }
            yield return null;
        }
    }

    IEnumerator relativeAnimationCoRu(int index)
    {
        float timerX = 0f;
        float chosenTime = transitionTime;
        // The exit-time override applies only to index 0, and only when it is nonzero.
        if (optionalTransitionTimeOut != 0 && index == 0)
        {
            chosenTime = optionalTransitionTimeOut;
        }
        // Example: with endPoint (0,0,0) and relativeStartPoint (0,-200,0), relative is
        // (0,-200,0), 200 units below the resting point.
        Vector3 relative = new Vector3(endPoint.x + relativeStartPoint.x, endPoint.y + relativeStartPoint.y, endPoint.z + relativeStartPoint.z);
        while (timerX < chosenTime)
        {
            timerX += Time.deltaTime;
            if (timerX >= chosenTime)
            {
                timerX = chosenTime;
            }
            if (index == 1)
            {
                rect.localPosition = Vector3.LerpUnclamped(relative, endPoint, animation1.Evaluate(timerX / chosenTime));
            }
            else if (index == 0)
            {
                rect.localPosition = Vector3.LerpUnclamped(endPoint, relative, animation1.Evaluate(timerX / chosenTime));
            }
            else if (index == 2)
            {
                // Index 2 evaluates the curve at the reversed fraction, from 1 down to 0. With
                // chosenTime 1 and timerX 0.25, it evaluates at 0.75, replaying the inward move
                // backwards.
                rect.localPosition = Vector3.LerpUnclamped(relative, endPoint, animation1.Evaluate((chosenTime - timerX) / chosenTime));
                
            }
            else
            {
                rect.localPosition = Vector3.LerpUnclamped(relative, endPoint, animation1.Evaluate(timerX / chosenTime));
                
            }
            yield return null;
        }
    }
}
