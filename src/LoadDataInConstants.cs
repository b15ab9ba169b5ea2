/// <summary>
/// Exposes a LoadData method that reloads the stage and level numbers into Constants from
/// PlayerPrefs.
/// </summary>
[System.Serializable]
public class LoadDataInConstants : UnityEngine.MonoBehaviour
{
    public virtual void LoadData()
    {
        Constants.LoadPrefrences();
    }

    public virtual void Main()
    {
    }
}
