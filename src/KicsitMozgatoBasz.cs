/// <summary>
/// Makes an object creep slowly along its local x and z axes and snaps it back to its starting
/// world x or z once it drifts past a small margin, so it keeps repeating a tiny shift.
/// </summary>
[System.Serializable]
public class KicsitMozgatoBasz : UnityEngine.MonoBehaviour
{
    public float curX;

    public float curZ;

    public virtual void Start()
    {
        this.curX = this.transform.position.x;
        this.curZ = this.transform.position.z;
    }

    public virtual void Update()
    {
        this.transform.Translate(0.01f * UnityEngine.Time.deltaTime, 0, 0.01f * UnityEngine.Time.deltaTime);
        // Only growth in the positive direction is checked, with margins of 0.01 units on x and
        // 0.007 on z.
        if (this.transform.position.x > this.curX + 0.01f)
        {
            UnityEngine.Vector3 position = this.transform.position;
            position.x = this.curX;
            this.transform.position = position;
        }
        if (this.transform.position.z > this.curZ + 0.007f)
        {
            UnityEngine.Vector3 position = this.transform.position;
            position.z = this.curZ;
            this.transform.position = position;
        }
    }

    public virtual void Main()
    {
    }
}
