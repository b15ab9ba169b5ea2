/// <summary>
/// Holds game-wide values as public statics: the selected gun, counts of zombies created and
/// killed, the camera-follow flag, per-weapon damage for head, body and legs hits, the stage and
/// level numbers and player health. LoadPrefrences replaces StageNo and LevelNo with the values
/// stored in PlayerPrefs.
/// </summary>
[System.Serializable]
public class Constants : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static int selectedGun;

    [System.NonSerialized]
    public static int zombieCreatedTillNow;

    [System.NonSerialized]
    public static int ZombieKilledTillNow;

    [System.NonSerialized]
    public static bool cameraFollowStatus;

    /// <summary>
    /// Damage table of weapon index 0 to 3 crossed with head, body and legs hits; weapon 2 deals
    /// the least per hit.
    /// </summary>
    [System.NonSerialized]
    public static float weapon0DamageHead = 33f;

    [System.NonSerialized]
    public static float weapon1DamageHead = 33f;

    [System.NonSerialized]
    public static float weapon2DamageHead = 10f;

    [System.NonSerialized]
    public static float weapon3DamageHead = 20f;

    [System.NonSerialized]
    public static float weapon0DamageBody = 20f;

    [System.NonSerialized]
    public static float weapon1DamageBody = 20f;

    [System.NonSerialized]
    public static float weapon2DamageBody = 3.3f;

    [System.NonSerialized]
    public static float weapon3DamageBody = 20f;

    [System.NonSerialized]
    public static float weapon0DamageLegs = 15f;

    [System.NonSerialized]
    public static float weapon1DamageLegs = 15f;

    [System.NonSerialized]
    public static float weapon2DamageLegs = 2.5f;

    [System.NonSerialized]
    public static float weapon3DamageLegs = 20f;

    [System.NonSerialized]
    public static int StageNo = 1;

    [System.NonSerialized]
    public static int LevelNo = 1;

    [System.NonSerialized]
    public static float PlayerHealth = 100;

    public virtual void Main()
    {
    }

    public static void LoadPrefrences()
    {
        UnityEngine.Debug.Log("LoadPrefs Called");
        // PlayerPrefs.GetInt returns 0 when a key has never been saved, so on a first run both
        // numbers drop from their initial 1 to 0.
        Constants.StageNo = UnityEngine.PlayerPrefs.GetInt("StageNo");
        Constants.LevelNo = UnityEngine.PlayerPrefs.GetInt("LevelNo");
        UnityEngine.Debug.Log("Stage No " + Constants.StageNo);
        UnityEngine.Debug.Log("Level No " + Constants.LevelNo);
    }
}
