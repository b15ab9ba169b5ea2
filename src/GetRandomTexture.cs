/// <summary>
/// Puts a randomly chosen texture from textures onto the renderer's material on Awake.
/// </summary>
[System.Serializable]
public class GetRandomTexture : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture[] textures;

    public float rndNr;

    public virtual void Awake()
    {
        // Ceil gives 0..Length and the decrement turns it into an index; with 4 textures, 0.6
        // gives Ceil(2.4) = 3, so index 2.
        this.rndNr = UnityEngine.Mathf.Ceil(UnityEngine.Random.value * this.textures.Length);
        if (this.rndNr > 0) this.rndNr--;
        this.renderer.material.mainTexture = this.textures[(int)this.rndNr];
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
