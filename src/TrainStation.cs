using UnityEngine;

public class TrainStation : MonoBehaviour {

	/// <summary>
	/// Receives the "setMaterialColor" message that CheckCamera and SetStationColor send.
	/// </summary>
	void setMaterialColor (Material material)
	{
		renderer.material = material;
	}
}
