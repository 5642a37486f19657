using UnityEngine;

/// <summary>
/// Start is empty, so adding this component changes nothing in the scene.
/// </summary>
public class Initializer : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	}
}
