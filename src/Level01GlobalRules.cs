using UnityEngine;

public class Level01GlobalRules : MonoBehaviour {

	public static Level01GlobalRules sInstance;

	// The station that CheckCamera and SetStationColor recolour.
	public GameObject tempFeedbackTrainStation;

	void Awake ()
	{
		sInstance = this;
	}
}
