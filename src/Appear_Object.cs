/*
 * Animates one float property of the renderer's material. Enabling runs the value from 1 down
 * toward 0 and ends at -0.1. startDisable runs it from 0 up to 1 and then deactivates the
 * GameObject, so the next activation animates in again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Appear_Object : MonoBehaviour
{
    public float timerEnable = 0.5f;
    public float timerDisable = 0.25f;
    public float startpoint = 0.1f;
    public MeshRenderer renderer;
    public Material mat;

    void OnEnable()
    {
        // Reading material gives this renderer its own instance.
        mat = renderer.material;
        try
        {
            StartCoroutine(enable(timerEnable));

        }
        catch
        {
            Debug.Log("welp");
        }

    }

    public void startDisable()
    {
        Debug.Log("startDisable");
        StartCoroutine(disable(timerDisable));
    }


    IEnumerator enable(float duration)
    {
        float timerTmp = duration;
        while (timerTmp > 0)
        {
            mat.SetFloat("Vector1_68AA1398", timerTmp / duration);
            // Dividing by timeScale keeps the animation's length in real time, for example 0.5 s
            // even at timeScale 0.5.
            timerTmp -= Time.deltaTime/Time.timeScale;
            yield return null;
        }
        mat.SetFloat("Vector1_68AA1398", -0.1f);
    }

    IEnumerator disable(float duration)
    {
        float timerTmp = duration;
        while (timerTmp > 0)
        {
            mat.SetFloat("Vector1_68AA1398", 1f - timerTmp / duration);
            timerTmp -= Time.deltaTime/Time.timeScale;
            yield return null;
        }
        mat.SetFloat("Vector1_68AA1398", 1f);
        this.gameObject.SetActive(false);
    }

}
