/*
 * Holds the HUD's navigation settings. DrawNavEnemy draws a NavTexture marker and a whole-metre
 * distance label over each object carrying a TargetTag that lies in front of the main camera.
 */
using UnityEngine;

/// <summary>
/// Navigation settings of the plane's HUD; DrawNavEnemy marks each target in front of the camera.
/// </summary>
public class Indicator : MonoBehaviour
{
	public bool Show = true;
	public NavMode Mode = NavMode.Cockpit;
	public Texture2D Crosshair_in;
	public Vector2 CrosshairOffset;
	public Camera[] CockpitCamera;
	public Texture2D NavTexture;
	public string[] TargetTag = new string[]{"Enemy"};
	[HideInInspector]
	public PlayerController flight;

	void Awake()
	{
		flight = GetComponent<PlayerController>();
	}

	public void DrawNavEnemy()
	{
		foreach(string tag in TargetTag)
		{
			foreach(GameObject target in GameObject.FindGameObjectsWithTag(tag))
			{
				Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
				if(point.z > 0)
				{
					// Screen y grows upward, so it is flipped for GUI. A point at (300, 200) on a
					// 600-high screen with a 16×16 marker gives a rect at (292, 392).
					GUI.DrawTexture(new Rect(point.x - NavTexture.width / 2, Screen.height - point.y - NavTexture.height / 2, NavTexture.width, NavTexture.height), NavTexture);
					GUI.Label(new Rect(point.x + NavTexture.width / 2, Screen.height - point.y, 200, 30), Mathf.Floor(Vector3.Distance(transform.position, target.transform.position)) + "m");
				}
			}
		}
	}
}
