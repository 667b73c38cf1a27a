using UnityEngine;

/// <summary>
/// The player's purse. Its starting values are set in the inspector.
/// </summary>
public class GameResources : MonoBehaviour
{
    public int COINS;
    public int CORN;
}
