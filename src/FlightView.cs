using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the main camera: SwitchKey steps through its own camera and the cockpit cameras added to it.
/// </summary>
public class FlightView : MonoBehaviour
{
	public KeyCode SwitchKey = KeyCode.C;
	private List<Camera> cameras = new List<Camera>();
	private int index;

	void Awake()
	{
		cameras.Add(GetComponent<Camera>());
	}

	public void AddCamera(GameObject cam)
	{
		cameras.Add(cam.GetComponent<Camera>());
	}

	void Update()
	{
		if(Input.GetKeyDown(SwitchKey))
		{
			index = (index + 1) % cameras.Count;
			for(int i = 0; i < cameras.Count; i++)
			{
				cameras[i].enabled = i == index;
			}
		}
	}
}
