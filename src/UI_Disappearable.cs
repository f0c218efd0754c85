/*
 * Fades a Text and an Image together. Start records their authored alpha and makes both invisible.
 * triggerFade(1) fades them in over 2 s to that alpha, and triggerFade(0) fades them out over 1 s
 * from their current alpha to 0; any other value does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Disappearable : MonoBehaviour
{
    public Text t;
    public Image image;
    float initialAlphaText;
    float initialAlphaImage;

    private float fadeIn = 2f;
    private float fadeOut = 1f;

    // Start is called before the first frame update
    void Start()
    {
        initialAlphaText = t.color.a;
        t.color = new Color(t.color.r, t.color.g, t.color.b, 0f);

        initialAlphaImage = image.color.a;
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0f);
    }

    public void triggerFade(int i)
    {
        if (i == 1)
        {
            StartCoroutine(fadeUIIn());
            Debug.Log("Fade In Triggered");
        } else if (i == 0){
            StartCoroutine(fadeUIOut());
            Debug.Log("Fade Out Triggered");
        }
    }
    IEnumerator fadeUIOut()
    {
        float timerX = fadeOut;
        float startAlphaImage = image.color.a;
        float startAlphaText = t.color.a;

        while (timerX > 0)
        {
            // Time.deltaTime is scaled, so with timeScale 0 the fade does not progress.
            timerX -= Time.deltaTime;
            t.color = new Color(t.color.r, t.color.g, t.color.b, startAlphaText * timerX / fadeOut);
            image.color = new Color(image.color.r, image.color.g, image.color.b, startAlphaImage * timerX / fadeOut);
            yield return null;
        }
    }

    IEnumerator fadeUIIn()
    {
        float timerX = fadeIn;
        float startAlphaImage = image.color.a;
        float startAlphaText = t.color.a;

        while (timerX > 0)
        {
            timerX -= Time.deltaTime;
            // Example: with an initial alpha of 0.8, 0.5 s in, timerX is 1.5, giving 0.8 * (1 -
            // 0.75) = 0.2.
            t.color = new Color(t.color.r, t.color.g, t.color.b, initialAlphaText * (1-timerX / fadeIn));
            image.color = new Color(image.color.r, image.color.g, image.color.b, initialAlphaImage * (1 - timerX / fadeIn));
            yield return null;
        }
    }

}
