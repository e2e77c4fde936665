/*
 * Requires controller, death, radar and indicator components on the player, caches the controller
 * and indicator, and registers each non-null cockpit camera with the scene's FlightView for
 * switching.
 */
using UnityEngine;
[RequireComponent(typeof(PlayerController))]
[RequireComponent(typeof(PlayerDead))]
[RequireComponent(typeof(RadarSystem))]
[RequireComponent(typeof(Indicator))]
public class PlayerManager : MonoBehaviour
{
	[HideInInspector]
	public PlayerController PlayerControl;
	[HideInInspector]
	public Indicator Indicate;
	/// <summary>
	/// Awake runs before Start, so Indicate is already set when Start reads its cockpit cameras.
	/// </summary>
	void Awake()
	{
		Indicate = GetComponent<Indicator>();
		PlayerControl = GetComponent<PlayerController>();
	}
	void Start()
	{
		var fv = (FlightView) FindObjectOfType(typeof(FlightView));
		
		//add cameras from cockpits to flightview for switching
		if(Indicate.CockpitCamera.Length > 0)
		{
			for(int i = 0; i < Indicate.CockpitCamera.Length; i++)
			{
				if(Indicate.CockpitCamera[i] != null)
				{
					fv.AddCamera(Indicate.CockpitCamera[i].gameObject);
				}
			}
		}
	}
	void Update()
	{
	}
}
