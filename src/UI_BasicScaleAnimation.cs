/*
 * Scales an object along an AnimationCurve on the chosen axes. It grows the object when enabled or
 * when basicScale gets a positive value. It shrinks the object and then deactivates it when
 * basicScale gets zero or less.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_BasicScaleAnimation : MonoBehaviour
{
    public bool animateOnEnable = true;
    public float transitionTime = 1f;
    public float x = 1f;
    public float y = 1f;
    public float z = 1f;
    public float optionalTransitionTimeOut;
    public AnimationCurve animation1;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        if (animateOnEnable == true)
        {
            StartCoroutine(scaleAnimation(1f));
        }
    }

    public void basicScale(float resultingSize) {
        StartCoroutine(scaleAnimation(resultingSize));
    }

    IEnumerator scaleAnimation(float resultingSize)
    {
        float chosenTime = transitionTime;
        // Only the sign of resultingSize matters, not its value. The override applies only to
        // exactly 0, so negative values use transitionTime.
        if(optionalTransitionTimeOut != 0 && resultingSize == 0)
        {
            chosenTime = optionalTransitionTimeOut;
        }
        if (resultingSize > 0f)
        {
            float timerX = 0f;
            while (timerX < chosenTime)
            {
                timerX += Time.deltaTime;
                if (timerX >= chosenTime)
                {
                    timerX = chosenTime;
                }
                float curveValue = animation1.Evaluate(timerX / chosenTime);
                transform.localScale = calculateScale(curveValue);

                yield return null;
            }
        }
        else if (resultingSize <= 0f)
        {
            // The curve is run backwards from fraction 1 to 0. Deactivating afterwards means
            // re-enabling replays the growth when animateOnEnable is set.
            float timerX = chosenTime;
            while (timerX > 0f)
            {
                timerX -= Time.deltaTime;
                if (timerX <= 0f)
                {
                    timerX = 0f;
                }
                float curveValue = animation1.Evaluate(timerX / chosenTime);
                transform.localScale = calculateScale(curveValue);

                yield return null;
            }
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each axis is multiplied by its factor, and an axis whose factor is 0 stays at 1. Example: x
    /// = 2, y = 0, z = 1 with scalar 0.5 gives (1, 1, 0.5).
    /// </summary>
    Vector3 calculateScale(float scalar) {
        float x1 = x * scalar;
        float y1 = y * scalar;
        float z1 = z * scalar;
        if (x == 0)
        {
            x1 = 1f;
        }
        if (y == 0)
        {
            y1 = 1f;
        }
        if (z == 0)
        {
            z1 = 1f;
        }
        Vector3 res = new Vector3(x1, y1, z1);
        return res;
    }
}
