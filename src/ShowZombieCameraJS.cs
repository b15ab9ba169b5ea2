/// <summary>
/// Drives a camera that, when the static zombieCreated flag is raised, flies from the player to the
/// static zombie and back, showing cameraZoom and setting the follow flag in Constants and the
/// CamFollow PlayerPrefs key while it runs. It starts at the player, 2 units up, and only runs in
/// Mode 2 outside stage 3; in stage 3 it keeps the zoom hidden every frame. The zombie static must
/// be set before zombieCreated is raised, because Update reads its position from then on.
/// </summary>
[System.Serializable]
public class ShowZombieCameraJS : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static UnityEngine.GameObject zombie;

    public UnityEngine.GameObject PlayerObj;

    public float speedOfCamera;

    public bool moveForward;

    public bool moveBack;

    public bool runNow;

    public UnityEngine.GameObject cameraZoom;

    [System.NonSerialized]
    public static bool zombieCreated;

    /// <summary>
    /// Per-level speed multipliers indexed by LevelNo - 1, so level 1 reads element 0.
    /// </summary>
    public float[] levelSpeed;

    static ShowZombieCameraJS()
    {
        ShowZombieCameraJS.zombieCreated = false;
    }

    public virtual void Start()
    {
        this.runNow = false;
        this.moveForward = false;
        this.moveBack = false;
        this.PlayerObj = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        this.transform.position = this.PlayerObj.transform.position;
        this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 2, this.transform.position.z);
        if (ShowZombieCameraJS.zombie)
        {
            this.transform.LookAt(ShowZombieCameraJS.zombie.transform);
        }
        this.cameraZoom.SetActive(false);
        Constants.cameraFollowStatus = false;
        UnityEngine.PlayerPrefs.SetInt("CamFollow", 0);
    }

    public virtual void Update()
    {
        if (Constants.StageNo != 3)
        {
            if (UnityEngine.PlayerPrefs.GetInt("Mode") == 2)
            {
                if (ShowZombieCameraJS.zombieCreated)
                {
                    // Clearing the flag first makes each raise start exactly one fly-out.
                    ShowZombieCameraJS.zombieCreated = false;
                    this.ResetVariables();
                }
                if (this.runNow)
                {
                    // Units moved this frame: with speedOfCamera 5, a 0.02 s frame and a
                    // multiplier of 1, the camera moves 0.1 units.
                    float step = this.speedOfCamera * UnityEngine.Time.deltaTime * this.levelSpeed[Constants.LevelNo - 1];
                    if (this.moveForward)
                    {
                        // The check uses the position before this frame's move; the camera aims 1
                        // unit above the zombie's pivot and turns back once within 4 units.
                        if (UnityEngine.Vector3.Distance(this.transform.position, ShowZombieCameraJS.zombie.transform.position) < 4)
                        {
                            this.moveForward = false;
                            this.moveBack = true;
                        }
                        this.transform.LookAt(new UnityEngine.Vector3(ShowZombieCameraJS.zombie.transform.position.x, ShowZombieCameraJS.zombie.transform.position.y + 1, ShowZombieCameraJS.zombie.transform.position.z));
                        this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, new UnityEngine.Vector3(ShowZombieCameraJS.zombie.transform.position.x, ShowZombieCameraJS.zombie.transform.position.y + 1, ShowZombieCameraJS.zombie.transform.position.z), step);
                    }
                    else if (this.moveBack)
                    {
                        // Within 2 units of the player the run ends and the player is turned to
                        // face the zombie; the camera still takes this frame's step.
                        if (UnityEngine.Vector3.Distance(this.transform.position, this.PlayerObj.transform.position) < 2)
                        {
                            this.moveForward = false;
                            this.moveBack = false;
                            this.runNow = false;
                            this.cameraZoom.SetActive(false);
                            Constants.cameraFollowStatus = false;
                            UnityEngine.PlayerPrefs.SetInt("CamFollow", 0);
                            this.PlayerObj.transform.LookAt(ShowZombieCameraJS.zombie.transform);
                        }
                        this.transform.LookAt(new UnityEngine.Vector3(ShowZombieCameraJS.zombie.transform.position.x, ShowZombieCameraJS.zombie.transform.position.y + 1, ShowZombieCameraJS.zombie.transform.position.z));
                        this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, this.PlayerObj.transform.position, step);
                    }
                }
            }
        }
        else
        {
            this.cameraZoom.SetActive(false);
            Constants.cameraFollowStatus = false;
            UnityEngine.PlayerPrefs.SetInt("CamFollow", 0);
        }
    }

    /// <summary>
    /// Starts a fly-out from the beginning: forward phase, zoom shown, and the follow flag set in
    /// both Constants and PlayerPrefs.
    /// </summary>
    public virtual void ResetVariables()
    {
        this.runNow = true;
        this.moveForward = true;
        this.moveBack = false;
        this.cameraZoom.SetActive(true);
        Constants.cameraFollowStatus = true;
        UnityEngine.PlayerPrefs.SetInt("CamFollow", 1);
    }

    public virtual void Main()
    {
    }
}
