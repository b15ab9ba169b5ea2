/*
 * Destroys its own game object destroyTime seconds after Start; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class destroyThisTimed : MonoBehaviour
{
	
	
	public float destroyTime =5;

	// Use this for initialization
	public void Start ()
	{
Destroy(this.gameObject,destroyTime);
	}
	
	public void Update ()
	{
	
	}
}
