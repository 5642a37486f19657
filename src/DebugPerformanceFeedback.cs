/*
 * Logs how many active GameObjects the scene holds, once at startup and then at most once every
 * two seconds of game time.
 */
using UnityEngine;

public class DebugPerformanceFeedback : MonoBehaviour {

	private float ticker;

	void Start () {
		GetNumberOfObjects();	
	}
	
	void Update () {
		
		if( ticker < Time.time )
		{
GetNumberOfObjects();
			ticker = Time.time + 2;	
		}
		
	}
	
public void GetNumberOfObjects ()
{

	GameObject[] gameObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
	
	Debug.Log( "number of game objects " + gameObjects.Length );

}

}
