/*
 * Moves a Rigidbody left and right with the arrow keys and jumps with the up arrow, writing its
 * velocity directly each frame. Update and the collision callbacks share two fields: stance tells
 * grounded (0) from airborne and counts jumps, while airstance counts frames of sideways input in
 * the air and moves the body into slower, falling phases.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

    public float speed = 4f;
    public float jumpspeed = 1f;
    public float Health = 100f;
    public float halfspeed = 2f;
    public float lowestspeed = 1f;
    /// <summary>
    /// Set to 0 during contact and to 1 when contact ends, and raised by each jump; jumping needs
    /// it below 2, so one extra jump is possible in the air.
    /// </summary>
    public float stance;
    public float airstance;
    public float left;

    private Rigidbody rb;

    void Start()
    {
        //Get the rigidbody component
        rb = GetComponent<Rigidbody>();

        //Turn off all rotation
        rb.freezeRotation = true;
    }

	//Update function
	void Update ()
    {
       
        //Move right
        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (stance < 1f)
            {
                rb.velocity = new Vector3(speed, 0, 0);
            }
            // Airborne sideways input starts at full speed and adds 2 per frame, so from 0 the
            // counter goes 0, 2, ... 28, 30. The checks are not else-ifs, so one frame can pass
            // several: at 28 this branch gives 30, then the next branch also runs and gives 32.
            if(stance >0f && airstance < 29f)
            {
                rb.velocity = new Vector3(speed, 0, 0);
                airstance += 2f;
            }
            if (stance > 0f && airstance < 40f && airstance > 29f)
            {
                rb.velocity = new Vector3(halfspeed, -2f, 0);
                airstance += 2f;
            }
            // From 40 on, the body drifts at lowestspeed and falls at 3, and the counter rises by
            // 1 per frame; at 38 the middle branch gives 40 and this branch also runs, giving 41.
            if(stance >0f && airstance > 39f)
            {
                rb.velocity = new Vector3(lowestspeed, -3f, 0);
                airstance++;
            }
           
        }

      if (Input.GetKey(KeyCode.LeftArrow))
        {
            left = 1f;
            
            if (stance < 1f)
            {
                rb.velocity = new Vector3(-speed, 0, 0);
            }
            if (stance > 0f && airstance < 29f)
            {
                rb.velocity = new Vector3(-speed, 0, 0);
                airstance += 2f;
            }
            if (stance > 0f && airstance < 40f && airstance > 29f)
            {
                rb.velocity = new Vector3(-halfspeed, -2f, 0);
                airstance += 2f;
            }
            if (stance > 0f && airstance > 39f)
            {
                rb.velocity = new Vector3(-lowestspeed, -3f, 0);
                airstance++;
            }

        }
       
        // All velocity, vertical included, is zeroed only when an arrow is released and neither
        // arrow is still held.
        if ((Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow)) && !Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow))
        {
            rb.velocity = Vector3.zero;
        }

      if (Input.GetKeyDown(KeyCode.UpArrow) && stance < 2f)
        {
            rb.velocity = new Vector3(0, jumpspeed, 0);
            stance += 1;
        }

    }
    void OnCollisionStay(Collision collision)
    {
        // Ongoing contact resets both counters, which restores full sideways speed and both jumps.
        stance = 0f;
        airstance = 0f;
     
    }
    void OnCollisionExit(Collision collision)
    {
        stance = 1f;
    }
}
