/// <summary>
/// A MonoBehaviour whose Start, Update and Main methods are all empty.
/// </summary>
[System.Serializable]
public class DebugJS : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
