using UnityEngine;

/// <summary>
/// Holds the plane's launchers; CurrentWeapon is the one that fires.
/// </summary>
public class WeaponController : MonoBehaviour
{
	public WeaponLauncher[] WeaponLists;
	public int CurrentWeapon;

	public void LaunchWeapon()
	{
		WeaponLists[CurrentWeapon].Shoot();
	}

	public void SwitchWeapon()
	{
		CurrentWeapon = (CurrentWeapon + 1) % WeaponLists.Length;
	}
}
