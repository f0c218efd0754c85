/*
 * Moves a player one fixed step per press using the raw axes Player{n}_Vertical and
 * Player{n}_Horizontal. Update makes at most one move per press from each axis. The pressed flags
 * and the up, down, left and right flags act as a latch that a return to zero clears, so holding a
 * direction does not repeat the move. Each move shifts the Rigidbody position by distance, turns
 * the mesh to face the move and plays the movement sound. LevelManager enables and disables this
 * component around the countdown and at both endings.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [Header("Player Settings")]
    public int playerNumber = 1; //tells the player what inputs to listen to

    public float distance = 5; //tells player how far to move when it moves

    bool verticalPressed = false; //bool used for inputs
    bool horizontalPressed = false;

    Rigidbody rB; //players rigidbody
    public Transform playerMesh; //player mesh is used only for rotation of the player model.

    //respawn location is used for respawning the player at specified Vector3 location
    public Vector3 respawnLocation;

    //used for rotation
    bool up;
    bool down;
    bool left;
    bool right;

    [Header("Camera Settings")]
    //camera follow
    public CameraFollowDrift_ThirdPerson cameraFollow;

    [Header("Audio")]
    //audio
    public AudioSource movementSound;


    // Start is called before the first frame update
    void Start()
    {
        rB = GetComponent<Rigidbody>();
        // The respawn point is wherever the body stands when Start runs.
        respawnLocation = rB.position;
    }

    // Update is called once per frame
    void Update()
    {
        //controls for vertical movement
        float verticalMovement = Input.GetAxisRaw("Player" + playerNumber + "_Vertical");

        // A fractional positive value reverses a latched move: a latched up move triggers
        // moveDown, and a latched down move triggers moveUp. Once both flags are true, no further
        // moves happen.
        if (verticalMovement > 0 && verticalMovement != 1)
        {
            verticalPressed = true;
            if (up == true && down == false)
            {
                moveDown();
            }
            else if (up == false && down == true)
            {
                moveUp();
            }

        }
        else if (verticalMovement < 0 && verticalMovement != -1)
        {
            verticalPressed = false;
            up = false;
            down = false;
        }
        else if (verticalMovement == 0)
        {
            verticalPressed = false;
            up = false;
            down = false;
        }
        else if (verticalMovement == -1)
        {
            if (up == true)
            {
                down = false;
            }
            else if (verticalPressed == false)
            {
                if (up == false)
                {
                    verticalPressed = true;
                    down = false;
                    moveUp();
                }
            }
        }
        else if (verticalMovement == 1)
        {
            if (down == true)
            {
                up = false;
            }
            else if (verticalPressed == false)
            {
                if (down == false)
                {
                    verticalPressed = true;
                    up = false;
                    moveDown();
                }
            }
        }

        //controls for horizontal movement
        float horizontalMovement = Input.GetAxisRaw("Player" + playerNumber + "_Horizontal");

        if (horizontalMovement > 0 && horizontalMovement != 1)
        {
            // This mirrors the vertical reversal, but it clears horizontalPressed instead of
            // setting it.
            horizontalPressed = false;
            if (left == true && right == false)
            {
                moveRight();
            }
            else if (left == false && right == true)
            {
                moveLeft();
            }

        }
        else if (horizontalMovement < 0 && horizontalMovement != -1)
        {
            horizontalPressed = false;
            left = false;
            right = false;
        }
        else if (horizontalMovement == 0)
        {
            horizontalPressed = false;
            left = false;
            right = false;
        }
        else if (horizontalMovement == -1)
        {
            if (left == true)
            {
                right = false;
            }
            else if (horizontalPressed == false)
            {
                if (left == false)
                {
                    horizontalPressed = true;
                    moveLeft();
                    right = false;
                }
            }
        }
        else if (horizontalMovement == 1)
        {
            if (right == true)
            {
                left = false;
            }
            else if (horizontalPressed == false)
            {
                if (right == false)
                {
                    horizontalPressed = true;
                    moveRight();
                    left = false;
                }
            }
        }
    }
    void movePlayer(float x, float z)
    {
        // Setting the position directly moves the body instantly by x and z and leaves y
        // unchanged.
        rB.position = new Vector3(rB.position.x + x, rB.position.y, rB.position.z + z);
        playMovementSound();
    }

    //rotates mesh
    void rotatePlayer(float angle)
    {
        // The rotation is an absolute yaw: up faces 180, down 0, left 90 and right 270.
        playerMesh.rotation = Quaternion.Euler(new Vector3(0, angle, 0));
    }

    //movement scripts
    void moveUp()
    {
        movePlayer(0, distance);
        rotatePlayer(180);
        up = true;
    }

    void moveDown()
    {
        movePlayer(0, -distance);
        rotatePlayer(0);
        down = true;
    }

    void moveLeft()
    {
        movePlayer(-distance, 0);
        rotatePlayer(90);
        left = true;
    }

    void moveRight()
    {
        movePlayer(distance, 0);
        rotatePlayer(270);
        right = true;
    }


    private void playMovementSound()
    {
        // If movementSound is unassigned, Play throws. The catch logs this so the move still
        // completes.
        try
        {
            movementSound.Play();
        }
        catch
        {
            Debug.Log("No Audio Source: movementSound");
        }
    }

    public void respawnPlayer()
    {
        Debug.Log("Respawn");

        // Moves the body back to the point captured in Start and asks the camera to snap there one
        // frame later.
        rB.position = respawnLocation;

        cameraFollow.snapToDestination_NextFrame();

    }
}
