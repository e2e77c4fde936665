using UnityEngine;

/// <summary>
/// The enemy's pilot: turns toward the nearest target of its current launcher and fires within AttackRange.
/// </summary>
public class AIController : MonoBehaviour
{
	public float AttackRange = 100;
	private WeaponController weapon;

	void Start()
	{
		weapon = GetComponent<WeaponController>();
	}

	void Update()
	{
		GameObject target = null;
		float nearest = float.MaxValue;
		foreach(string tag in weapon.WeaponLists[weapon.CurrentWeapon].TargetTag)
		{
			foreach(GameObject obj in GameObject.FindGameObjectsWithTag(tag))
			{
				float distance = Vector3.Distance(transform.position, obj.transform.position);
				if(distance < nearest)
				{
					nearest = distance;
					target = obj;
				}
			}
		}
		if(target)
		{
			transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position, Vector3.up);
			if(nearest <= AttackRange)
			{
				weapon.LaunchWeapon();
			}
		}
	}
}
