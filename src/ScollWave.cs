/*
 * Scrolls this renderer's main texture leftward by 0.1 UV units per second.
 */
using UnityEngine;

public class ScollWave : MonoBehaviour {
	private Vector2 offset = new Vector2(0,0);
	
	void Start () {
	
	}
	
	void Update () {
		offset += (new Vector2(-0.1f,0)) * Time.deltaTime;
		gameObject.renderer.material.mainTextureOffset = offset;
	}
}
