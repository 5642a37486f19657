/*
 * On each physics step, tests whether the main camera lies inside a fixed x-z box. Inside it,
 * Finger shows, Button hides and Border's x scale is 1; outside, the reverse applies, with x scale
 * 2. Any feedback train station is recoloured to match.
 */
using UnityEngine;

public class CheckCamera : MonoBehaviour 
{
	Camera mCamera;
	public GameObject Finger;
	public GameObject Button;
	public Transform Border;
	
	// Use this for initialization
	void Start () 
	{
		mCamera = Camera.main;
		Finger.SetActiveRecursively(false);
	}
	
	void FixedUpdate () 
	{
		// The bounds are exclusive: a camera at x 500 or z -150 counts as outside.
		if( mCamera.transform.position.x > 500 && mCamera.transform.position.x < 600 && mCamera.transform.position.z > -210 && mCamera.transform.position.z < -150)
		{
			Finger.SetActiveRecursively (true);
			Border.localScale = new Vector3(1,1,1);
			Button.SetActiveRecursively (false);
			
			if(Level01GlobalRules.sInstance.tempFeedbackTrainStation != null)
			{
				Level01GlobalRules.sInstance.tempFeedbackTrainStation.SendMessage("setMaterialColor",RouteManager.sInstance.defaultRouteMaterial, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			Finger.SetActiveRecursively (false);
			Button.SetActiveRecursively (true);
			Border.localScale = new Vector3(2,1,1);
			
			if(Level01GlobalRules.sInstance.tempFeedbackTrainStation != null)
			{
				Level01GlobalRules.sInstance.tempFeedbackTrainStation.SendMessage("setMaterialColor",RouteManager.sInstance.nonOccupyingRouteMaterial, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
