using UnityEngine;

/// <summary>
/// The ship's hit points; when they run out its FlightOnDead hears of it and the ship is gone.
/// </summary>
public class DamageManager : MonoBehaviour
{
	public int HP = 100;

	public void ApplyDamage(int damage, GameObject killer)
	{
		if(HP <= 0)
			return;
		HP -= damage;
		if(HP <= 0)
		{
			FlightOnDead onDead = GetComponent<FlightOnDead>();
			if(onDead)
			{
				onDead.OnDead(killer);
			}
			Destroy(gameObject);
		}
	}
}
