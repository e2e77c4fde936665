using UnityEngine;

/// <summary>
/// Fires copies of Missile ahead of its plane, Delay seconds apart. An empty magazine reloads over
/// ReloadTime: ReloadingProcess falls from 1 to 0, then Ammo is AmmoMax again.
/// </summary>
public class WeaponLauncher : WeaponBase
{
	public Texture2D Icon;
	public GameObject Missile;
	public int Ammo = 10;
	public int AmmoMax = 10;
	public bool InfinityAmmo;
	public float Delay = 0.2f;
	public float ReloadTime = 2;
	[HideInInspector]
	public float ReloadingProcess;
	private float nextShot;

	public void Shoot()
	{
		if(Time.time < nextShot || (Ammo <= 0 && !InfinityAmmo))
			return;
		nextShot = Time.time + Delay;
		GameObject missile = (GameObject) Instantiate(Missile, transform.position + transform.forward, transform.rotation);
		WeaponBase bullet = missile.GetComponent<WeaponBase>();
		bullet.Owner = gameObject;
		bullet.TargetTag = TargetTag;
		DamageBase damage = missile.GetComponent<DamageBase>();
		damage.Owner = gameObject;
		damage.TargetTag = TargetTag;
		if(!InfinityAmmo)
		{
			Ammo--;
			if(Ammo <= 0)
			{
				ReloadingProcess = 1;
			}
		}
	}

	void Update()
	{
		if(ReloadingProcess > 0)
		{
			ReloadingProcess -= Time.deltaTime / ReloadTime;
			if(ReloadingProcess <= 0)
			{
				ReloadingProcess = 0;
				Ammo = AmmoMax;
			}
		}
	}
}
