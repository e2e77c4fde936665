/*
 * On death, sends the objective type and ScoreAdd to the scene's GameManager; fighters do so only
 * when the killer has a PlayerManager, and only fighters then run the base death handling.
 */
using UnityEngine;
public class EnemyDead : FlightOnDead
{
	public string type;
	public bool fighter;
	public int ScoreAdd = 250;
	void Start()
	{

	}
	public override void OnDead(GameObject killer)
	{
		if(fighter)
		{
			//Check if killer is player
			if(killer && killer.gameObject.GetComponent<PlayerManager>())
			{
				//Add objective to player
				var gm = (GameManager) FindObjectOfType(typeof(GameManager));
				
				gm.AddObjective(type);
				gm.AddScore(ScoreAdd);
			}
			base.OnDead(killer);
		}else
		{
			var gm = (GameManager) FindObjectOfType(typeof(GameManager));
			gm.AddObjective(type);
			gm.AddScore(ScoreAdd);
		}
	}
}
