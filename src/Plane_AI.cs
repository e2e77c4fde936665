/*
 * Empty behaviour whose attribute makes Unity add an AIController alongside it.
 */
using UnityEngine;

[RequireComponent(typeof(AIController))]
public class Plane_AI : MonoBehaviour
{
	void Start()
	{
	}
}
