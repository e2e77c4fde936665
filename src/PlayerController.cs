using UnityEngine;

/// <summary>
/// The player's plane: while Active, the left mouse button fires, the right one switches weapon, W/S
/// set the speed, A/D roll and the mouse turns it.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public bool Active;
	public float Speed = 10;
	public float SpeedMin = 5;
	public float SpeedMax = 40;
	public float Acceleration = 10;
	public float TurnSpeed = 60;
	private WeaponController weapon;

	void Start()
	{
		weapon = GetComponent<WeaponController>();
	}

	void Update()
	{
		if(!Active)
			return;
		if(Input.GetMouseButton(0))
		{
			weapon.LaunchWeapon();
		}
		if(Input.GetMouseButtonDown(1))
		{
			weapon.SwitchWeapon();
		}
		Speed = Mathf.Clamp(Speed + Input.GetAxis("Vertical") * Acceleration * Time.deltaTime, SpeedMin, SpeedMax);
		transform.Rotate(new Vector3(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), -Input.GetAxis("Horizontal")) * TurnSpeed * Time.deltaTime);
		GetComponent<Rigidbody>().velocity = transform.forward * Speed;
	}
}
