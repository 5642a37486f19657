/*
 * Spawns each prefab in Prefabs in turn under Locator. After more than a second it saves the
 * screen's lower-left resWidth by resHeight pixels as a PNG named after that object, then spawns
 * the next one, and quits once the last is saved.
 */
using UnityEngine;

public class CameraCapture : MonoBehaviour
{
	float mTime;
	public GameObject[] Prefabs;
	public int Index;
	public GameObject Locator;
	public GameObject aObject;
	public int resWidth = 512; 
	public int resHeight = 512;
	
	// Use this for initialization
	void Start ()
	{
		
		QualitySettings.antiAliasing = 4;
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		
		if (Time.time - mTime > 1) {
			
			if (aObject != null) {//Take Capture
				CaptureImage (aObject.name.Replace ("(Clone)", string.Empty)); //Take Capture!!
				Destroy (aObject);
				// Index was already advanced at spawn time, so with 3 prefabs the third is
				// captured here with Index at 3 before quitting.
				if (Index >= Prefabs.Length) {
					Application.Quit ();
					return;
				} //Quit when queue is finished
			}
			
			mTime = Time.time;
         	aObject = Instantiate(Prefabs[Index], Vector3.zero, Quaternion.identity) as GameObject;
			aObject.transform.parent = Locator.transform;
			aObject.transform.localPosition = Vector3.zero;
			aObject.transform.localRotation = Quaternion.identity;
			aObject.SetActiveRecursively (true);
			Index++;
		}
		
     }
	
	public void CaptureImage(string filename)
	{
		Texture2D image = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
		image.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
		image.Apply();
		
		var bytes = image.EncodeToPNG();
		Destroy(image);
		System.IO.File.WriteAllBytes("Assets/Captured/"+filename+".png", bytes);
	}
}
