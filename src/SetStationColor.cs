/*
 * Every physics step, sends the non-occupying route material to the station's setMaterialColor.
 */
using UnityEngine;

public class SetStationColor : MonoBehaviour {
    void FixedUpdate() {
        Level01GlobalRules.sInstance.tempFeedbackTrainStation.SendMessage ("setMaterialColor",
			RouteManager.sInstance.nonOccupyingRouteMaterial, SendMessageOptions.DontRequireReceiver);
    }
}
