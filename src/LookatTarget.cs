/// <summary>
/// Turns this object every frame so it faces the assigned lookatTarget object.
/// </summary>
[System.Serializable]
public class LookatTarget : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject lookatTarget;

    public virtual void Update()
    {
        this.transform.LookAt(this.lookatTarget.transform);
    }

    public virtual void Main()
    {
    }
}
