using UnityEngine; using System.Collections;

public class FlightOnDead : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	/// <summary>
	/// Empty base hook; subclasses override it to act when the ship dies.
	/// </summary>
	public virtual void OnDead(GameObject killer)
	{
		
	}
}
