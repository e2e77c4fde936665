/*
 * Stores damage amount, effect lifetime, target tags and an inspector-hidden owner.
 */
using UnityEngine;
public class DamageBase : MonoBehaviour
{
	public GameObject Effect;
	public float LifeTimeEffect = 3;
	public int Damage = 20;
	public string[] TargetTag = new string[]{"Enemy"};
	[HideInInspector]
	public GameObject Owner;
}
