// Stand-in for the ad service (not its code): it shows no ad and only says that one was asked for.
[System.Serializable]
public class AdmobBanner : UnityEngine.MonoBehaviour
{
    public void showBanner()
    {
        System.Console.WriteLine("Ad stand-in: a banner was asked for");
    }
}
