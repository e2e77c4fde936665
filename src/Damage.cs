using UnityEngine;

/// <summary>
/// Carried by a missile: on hitting anything but its Owner it damages a target of TargetTag, leaves
/// its Effect at the hit point and is gone.
/// </summary>
public class Damage : DamageBase
{
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject == Owner)
			return;
		foreach(string tag in TargetTag)
		{
			if(collision.gameObject.tag == tag && collision.gameObject.GetComponent<DamageManager>())
			{
				collision.gameObject.GetComponent<DamageManager>().ApplyDamage(Damage, Owner);
			}
		}
		if(Effect)
		{
			Destroy(Instantiate(Effect, transform.position, transform.rotation), LifeTimeEffect);
		}
		Destroy(gameObject);
	}
}
