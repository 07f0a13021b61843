using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's script, on the object named PLAYER.
/// </summary>
public class Karakter : MonoBehaviour {
    /// <summary>
    /// The names of what the player holds, such as Sandik or Tabanca.
    /// </summary>
    public List<string> Items = new List<string>();
}
