/*
 * Sets the animator's Fade flag, waits until the black image's alpha is exactly 1, and then loads
 * the scene at build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelControl : MonoBehaviour
{
    public int index;
    public string levelName;

    public Image black;
    public Animator anim;

    IEnumerator fading()
    {
        anim.SetBool("Fade", true);
        yield return new WaitUntil(() => black.color.a == 1);
        SceneManager.LoadScene(index);
    }
}
