/// <summary>
/// Whether a zombie has reached the player; a dying zombie clears it.
/// </summary>
[System.Serializable]
public class GameOverByZombies : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static bool zombieTouchedWithPlayer;
}
