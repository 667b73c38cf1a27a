using UnityEngine;

/// <summary>
/// Wave_System sets onControlPlayer when the wave hands control to the player.
/// </summary>
public class PauseGame : MonoBehaviour
{
    public bool onControlPlayer;
}
