/*
 * On death, calls GameManager.GameOver before the base death handling.
 */
using UnityEngine;
public class PlayerDead : FlightOnDead
{
	void Start()
	{
	}
	public override void OnDead(GameObject killer)
	{
		var gm = (GameManager) FindObjectOfType(typeof(GameManager));
		gm.GameOver();
		base.OnDead(killer);
	}
}
