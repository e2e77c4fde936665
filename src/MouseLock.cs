using UnityEngine;

/// <summary>
/// Locks and hides the cursor while MouseLocked; a left click while the game runs locks it again.
/// </summary>
public class MouseLock : MonoBehaviour
{
	public static bool MouseLocked;

	void Start()
	{
		MouseLocked = true;
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0) && Time.timeScale > 0)
		{
			MouseLocked = true;
		}
		Cursor.lockState = MouseLocked ? CursorLockMode.Locked : CursorLockMode.None;
		Cursor.visible = !MouseLocked;
	}
}
