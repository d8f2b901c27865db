/*
 * Runs both player scripts through the same scenarios, each Players row giving a script number and
 * its right, left and jump keys. Start builds the player as the host program does; each Frame then
 * sets the held keys, sends an optional collision message and sends Update, in the host's order.
 * The tests check only the Rigidbody's velocity and freezeRotation.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MovementTests
{
    public static TheoryData<int, KeyCode, KeyCode, KeyCode> Players = new TheoryData<int, KeyCode, KeyCode, KeyCode>
    {
        { 1, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.UpArrow },
        { 2, KeyCode.D, KeyCode.A, KeyCode.W }
    };

    private GameObject player;
    private Rigidbody rb;

    //Create the player as the engine would, with no key held before its first frame
    private void Start(int script)
    {
        player = new GameObject();
        rb = player.AddComponent<Rigidbody>();
        if (script == 1)
        {
            player.AddComponent<Movement>();
        }
        else
        {
            player.AddComponent<Movement2>();
        }
        // Input keeps held keys in static sets, so emptying them here makes every key in the first
        // Frame count as newly pressed, whatever an earlier test left held.
        Input.SetKeys(new KeyCode[0]);
        player.SendMessage("Start");
    }

    //One frame: the collision message, if any, then Update
    private void Frame(string collision, params KeyCode[] keys)
    {
        Input.SetKeys(keys);
        if (collision != null)
        {
            player.SendMessage(collision, new Collision());
        }
        player.SendMessage("Update");
    }

    [Theory, MemberData(nameof(Players))]
    public void RunsOnTheGround(int script, KeyCode right, KeyCode left, KeyCode _)
    {
        Start(script);
        Assert.True(rb.freezeRotation);

        Frame("OnCollisionStay", right);
        Assert.Equal(new Vector3(4, 0, 0), rb.velocity);
        Frame(null, left);
        Assert.Equal(new Vector3(-4, 0, 0), rb.velocity);

        //Stops when the key is let go
        Frame(null);
        Assert.Equal(new Vector3(0, 0, 0), rb.velocity);
    }

    [Theory, MemberData(nameof(Players))]
    public void JumpsOnceMoreInTheAir(int script, KeyCode right, KeyCode left, KeyCode up)
    {
        Start(script);
        Frame("OnCollisionStay", up);
        Assert.Equal(new Vector3(0, 1, 0), rb.velocity);

        //Second jump after leaving the floor
        Frame("OnCollisionExit", right);
        Frame(null, up);
        Assert.Equal(new Vector3(0, 1, 0), rb.velocity);

        //No third jump before landing
        Frame(null, left);
        Frame(null, left, up);
        Assert.Equal(new Vector3(-4, 0, 0), rb.velocity);

        Frame("OnCollisionStay");
        Frame(null, up);
        Assert.Equal(new Vector3(0, 1, 0), rb.velocity);
    }

    [Theory, MemberData(nameof(Players))]
    public void SteersSlowerAndSinksInTheAir(int script, KeyCode right, KeyCode left, KeyCode _)
    {
        Start(script);

        //Right, then left after landing: each starts at full speed again
        float side = 1f;
        foreach (KeyCode key in new[] { right, left })
        {
            Frame("OnCollisionStay");
            Frame("OnCollisionExit");
            // Keeps each distinct velocity once, in the order first seen, so the assertion checks
            // the whole path: for right, (4,0,0), then (2,-2,0), then (1,-3,0), and no other value
            // in 30 frames.
            List<Vector3> seen = new List<Vector3>();
            for (int i = 0; i < 30; i++)
            {
                Frame(null, key);
                if (!seen.Contains(rb.velocity))
                {
                    seen.Add(rb.velocity);
                }
            }
            Assert.Equal(new[] { new Vector3(4 * side, 0, 0), new Vector3(2 * side, -2, 0), new Vector3(side, -3, 0) }, seen);
            side = -1f;
        }
    }
}
