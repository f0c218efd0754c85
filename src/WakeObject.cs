/*
 * Activates target once timer, counting up from its serialized value, exceeds time, then disables
 * itself.
 */
using UnityEngine;

public class WakeObject : MonoBehaviour
{
    [SerializeField]
    float timer;
    public GameObject target;
    public float time;

    // Update is called once per frame
    void Update()
    {
        if(timer > time) {
            target.SetActive(true);
            this.enabled = false;
        }

        timer += Time.deltaTime;
    }
}
