// Does the engine's part: creates the player, then plays one frame a line of standard input
using System;
using System.Linq;
using UnityEngine;

GameObject player = new GameObject();
player.AddComponent<Rigidbody>();
dynamic script = args[0] == "1" ? player.AddComponent<Movement>() : player.AddComponent<Movement2>();
player.SendMessage("Start");

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Set before any message so GetKeyDown and GetKeyUp compare with the previous line; other
    // words must name a KeyCode, or Enum.Parse throws.
    Input.SetKeys(words.Where(word => word != "ground" && word != "air").Select(Enum.Parse<KeyCode>));

    //Collisions come before Update
    if (words.Contains("ground"))
    {
        player.SendMessage("OnCollisionStay", new Collision());
    }
    if (words.Contains("air"))
    {
        // With both words on one line, exit comes last.
        player.SendMessage("OnCollisionExit", new Collision());
    }
    player.SendMessage("Update");

    Vector3 velocity = player.GetComponent<Rigidbody>().velocity;
    Console.WriteLine($"velocity ({velocity.x}, {velocity.y}, {velocity.z}) stance {script.stance} airstance {script.airstance}");
}
