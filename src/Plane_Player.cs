/*
 * Empty behaviour requiring a PlayerManager on the same game object.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerManager))]
public class Plane_Player : MonoBehaviour
{
	void Start()
	{
	}
	void Update()
	{
	}
}
