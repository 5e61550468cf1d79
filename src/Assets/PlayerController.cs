/*
 * Moves the player with physics forces from the keyboard or on-screen buttons, and allows a jump
 * only after touching a platform. A checkpoint copies the position and the four quest flags into a
 * CheckStatus. Falling below y = -60 or touching a death cube restores that state with zero
 * velocity. Dialog scripts call freezeMe/unfreezeMe to stop all input forces, and the boss fight
 * uses the block methods to clamp x to mathBoundary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//main player file

[System.Serializable]
public class CheckStatus
{
    // -== Getters and setters ==-
    Vector3 position;
    public Vector3 Position {get;set;}

    bool money;
    public bool Money {get;set;}

    bool flower;
    public bool Flower {get;set;}

    bool advice;
    public bool Advice {get;set;}

    bool mechyr;
    public bool Mechyr {get;set;}
}

public class PlayerController : MonoBehaviour
{
    public float speed;
    public float jumpHeight;

    public List<GameObject> moveButtons = new List<GameObject>();

    public MathewBoundary mathBoundary;
    public CheckStatus checkS;

    public GameObject RestartButt;

    //Booleans
    public bool money;
    public bool flower;
    public bool advice;
    public bool mechyr;
    public bool restartPossibility;
    private bool canJump;
    private bool wantToJump;
    private int jump;
    private bool freeze;

    private bool MathBlock;

    private float moveHorizontal;
     
    
    private Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        canJump = true;
        wantToJump = false;
        rb = GetComponent<Rigidbody>();
        money = false;
        flower = false;
        advice = false;
        mechyr = false;
        freeze = false;
        MathBlock = false;
        // The first checkpoint is the starting position with all flags clear, so early deaths
        // return here.
        setCheckpoint();
    
    }

    private void Update() {
        // Falling below y = -60 counts as death and reloads the checkpoint.
        if (transform.position.y < -60) {
            loadCheckpoint();
        }
    }

    private void FixedUpdate() {
        
        // While frozen, no jump, movement force or boss clamp is applied, though gravity still
        // acts.
        if (!freeze) {
        //detects if Jump was pressed
        if (Input.GetButton("Jump") || wantToJump) {
            Jump();
        }
        //movement
        Vector3 movement = new Vector3(moveHorizontal + Input.GetAxis("Horizontal"), 0.0f, 0.0f);
        // Button and keyboard input add together, so holding both gives up to twice the force.
        rb.AddForce(movement*speed);

        // Clamps the x-axis in mathew's boss fight
        if (MathBlock) {
            // Position is rewritten after the force so the player cannot leave the boss arena's x
            // range.
            rb.position = new Vector3
        (
            Mathf.Clamp(rb.position.x, mathBoundary.xMin, mathBoundary.xMax),
            rb.position.y,
            rb.position.z
        );
        }
        }
    }

    //Dectects Collisions
    private void OnCollisionEnter(Collision other) {

        if (other.gameObject.CompareTag("Platform")) {
            canJump = true;
        }
        else if (other.gameObject.CompareTag("CubeOfDeath")) {
            loadCheckpoint();
        }
    }

    private void OnCollisionExit(Collision other) {
        if (other.gameObject.CompareTag("Platform")) {
            // Leaving a platform disables jumping, so walking off an edge also rules out a mid-air
            // jump.
            canJump = false;
        }

    }

    //For restart button
    public void Restart() {
        SceneManager.LoadScene("Main");
    }

     public void RestartPossible() {
        RestartButt.gameObject.SetActive(true);
    }

    // Mobile Controls
    public void JumpTouched() {
        wantToJump = true;
    }

    public void JumpDropped() {
        wantToJump = false;
    }

    public void Jump() {
        if (canJump) {
            
            canJump = false;
            // Jump force is also multiplied by speed, so changing speed changes jump height too.
            rb.AddForce(new Vector3(0.0f, jumpHeight, 0.0f)*speed);
        
            
        }
    }

    public void MoveRight() {
        moveHorizontal = 1;
    }

     public void MoveLeft() {
        moveHorizontal = -1;
    }

    public void StayStill() {
        moveHorizontal = 0;
    }

    //Dialog methods
    public void freezeMe() {
        freeze = true;
    }

    public void unfreezeMe() {
        freeze = false;
    }


    public void MathPlzBlockMe() {
        MathBlock = true;
    }

    public void MathPlzUnblockMe() {
        MathBlock = false;
    }

    //Checkpoint methods
    public void setCheckpoint() {
        
        // Stores the current flags, so an item or dialog finished before this call survives later
        // deaths.
        checkS.Position = rb.position;
        checkS.Advice = advice;
        checkS.Flower = flower;
        checkS.Mechyr = mechyr;
        checkS.Money = money;

    }

    public void loadCheckpoint() {
        rb.position = checkS.Position;
        // Clearing both velocities stops momentum from carrying the player on after the teleport.
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
        advice = checkS.Advice;
        flower = checkS.Flower;
        mechyr = checkS.Mechyr;
        money = checkS.Money;

        

    }
}
