/*
 * Shared weapon fields: hidden owner and target, rigidbody mode, torque settings, target tags.
 */
using UnityEngine;
public class WeaponBase : MonoBehaviour
{
	[HideInInspector]
	public GameObject Owner, Target;
	public bool RigidbodyProjectile;
	
	public Vector3 TorqueSpeedAxis;
	public GameObject TorqueObject;
	public string[] TargetTag = new string[]{"Enemy"};
}
