/*
 * Sends a player entering this trigger back through PlayerMovement.respawnPlayer, then plays the
 * respawn sound; a missing AudioSource is only logged.
 */
using UnityEngine;

public class RespawnZone : MonoBehaviour
{
    public AudioSource respawn;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<PlayerMovement>().respawnPlayer();
            try
            {
                respawn.Play();
            }
            catch
            {
                Debug.Log("No Audio Source: respawn");
            }
        }
    }
}
