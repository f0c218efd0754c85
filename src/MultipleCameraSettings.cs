/*
 * Configures a split-screen camera for one player. setCamera takes a viewport size from the total
 * player count and a position from the player number. It then sets the culling mask to a fixed
 * base mask plus the layer named Player followed by that number, so each camera also renders its
 * own player's layer. changeCameraRect instead applies a fixed half-screen layout chosen by
 * setting. The Camera is fetched in Awake, so these calls depend on Awake having run.
 */
using UnityEngine;


public class MultipleCameraSettings : MonoBehaviour
{
    int defaultCameraMask()
    {
        return 311;
    }
    public enum playerCameraSettings { player1Sideways, player2Sideways, player1Vertical, player2Vertical };

    Camera c;

    public playerCameraSettings setting;
    public int playerNumber;

    void Awake()
    {
        c = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void changeCameraRect()
    {

        // Viewport rects use 0 to 1 coordinates with the origin at the bottom-left. The Sideways
        // settings split the screen into top and bottom halves, and the Vertical settings split it
        // into left and right halves.
        switch (setting)
        {
            default:
                break;
            case playerCameraSettings.player1Sideways:
                c.rect = new Rect(0, .5f, 1, .5f);
                break;
            case playerCameraSettings.player2Sideways:
                c.rect = new Rect(0, 0, 1, .5f);

                break;
            case playerCameraSettings.player1Vertical:
                c.rect = new Rect(0, 0, 0.5f, 1);
                break;
            case playerCameraSettings.player2Vertical:
                c.rect = new Rect(0.5f, 0, 0.5f, 1);
                break;
        }
    }

    public void setCamera(int player, int totalPlayers)
    {
        float viewportW = 0;
        float viewportH = 0;
        playerNumber = player;

        // With one player the view is full screen, with two it is a full-width half, and with
        // three or four it is a quarter. Any other count leaves the size at 0, so the camera
        // covers nothing.
        switch (totalPlayers)
        {
            case 1:
                viewportW = 1;
                viewportH = 1;
                break;
            case 2:
                viewportW = 1;
                viewportH = 0.5f;
                break;
            case 3:
            case 4:
                viewportW = 0.5f;
                viewportH = 0.5f;
                break;
        }

        //set camera viewport to correct sized. set camera layer mask to see correct players


        //player 1 
        if (player == 1)
        {
            // Alone, player 1 fills the screen. Otherwise it starts at the vertical midpoint: the
            // top half with two players, or the top-left quarter with three or four.
            if (totalPlayers == 1)
            {
                c.rect = new Rect(0, 0, viewportW, viewportH);
            }
            else
            {
                c.rect = new Rect(0, 0.5f, viewportW, viewportH);
            }
        }

        //player 2
        else if (player == 2)
        {
            // With two players, player 2 gets the bottom half. Otherwise it gets the top-right
            // quarter.
            if (totalPlayers == 2)
            {
                c.rect = new Rect(0, 0, viewportW, viewportH);
            }
            else
            {
                c.rect = new Rect(0.5f, .5f, viewportW, viewportH);
            }
        }



        //player 3
        else if (player == 3)
        {
            // With three players, an x of 0.25 centres player 3's half-width view in the bottom
            // row. With four players it takes the bottom-left quarter and player 4 takes the
            // bottom-right.
            if (totalPlayers == 3)
            {
                c.rect = new Rect(.25f, 0, viewportW, viewportH);
                //just having the middle of the screen be screen works fine
            }
            else
            {
                c.rect = new Rect(0f, 0, viewportW, viewportH);
            }
        }

        else if (player == 4)
        {
            c.rect = new Rect(0.5f, 0, viewportW, viewportH);
        }

        c.cullingMask = defaultCameraMask();
        // Adds the bit for the player's layer, 1 shifted left by that layer's index, to the base
        // mask.
        c.cullingMask += 1 << LayerMask.NameToLayer("Player" + playerNumber);

    }

    /// <summary>
    /// Logs and returns c. The result is null if Awake has not run or the object has no Camera.
    /// </summary>
    public Camera getCamera()
    {
        if (c == null)
        {
            Debug.Log("MCS.Camera is null!");
        }
        else
        {
            Debug.Log("MCS.Camera is: " + c.gameObject.name);
        }
        return c;
    }

}
