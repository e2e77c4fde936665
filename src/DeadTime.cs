/*
 * Destroys its game object LifeTime seconds after Start runs.
 */
using UnityEngine;
public class DeadTime : MonoBehaviour
{
	public float LifeTime = 3;
	void Start()
	{
		Destroy(gameObject, LifeTime);
	}
	void Update(){}
}
