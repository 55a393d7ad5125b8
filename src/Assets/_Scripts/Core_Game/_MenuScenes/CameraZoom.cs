using UnityEngine;

public class CameraZoom : MonoBehaviour {

	Camera cam;
	public int maxZoomIn;
	public int maxZoomOut;
	public float scale;
	// Use this for initialization
	void Start () {
		cam = GetComponent<Camera>();
	}

	// Update is called once per frame
	void Update () {
		cam.orthographicSize += Input.mouseScrollDelta.y * scale * -1;
		if(cam.orthographicSize > maxZoomOut)
		{
			cam.orthographicSize = maxZoomOut;
		}
		if(cam.orthographicSize < maxZoomIn)
		{
			cam.orthographicSize = maxZoomIn;
		}
	}
}
