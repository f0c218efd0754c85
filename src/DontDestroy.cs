/*
 * Keeps one tagged object across scene loads; if Awake finds another with objectTag, this one is
 * destroyed.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    public string objectTag;

    private void Awake()
    {
        if(GameObject.FindGameObjectsWithTag(objectTag).Length > 1)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
}
