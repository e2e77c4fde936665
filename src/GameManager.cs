/*
 * Tracks score and mission progress for a level and, each frame, decides when the mission ends and
 * which kill-count achievements to unlock. Other code reports kills through AddScore and
 * AddObjective. Update then either counts the timer down or compares the per-type kill counts with
 * the objectives, and MissionComplete sets the GameUI to mode 3. GameOver sets mode 1 instead.
 */
using UnityEngine; using System.Collections;
using Idnet;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
public int Score;
public int Killed;

public int objectiveFighter;
public int objectiveCruiser;
public int objectiveStation;

public int killedFighter;
public int killedCruiser;
public int killedStation;

/// <summary>
/// When true, the mission ends on the countdown in time instead of on the kill objectives.
/// </summary>
public bool timer;
public float time;

	// Use this for initialization
	void Start ()
	{
		Score = 0;
		Killed = 0;
		
		killedFighter = 0;
		killedCruiser = 0;
		killedStation = 0;
	}
	
	/// <summary>
	/// These lists are static, so recorded milestones are shared by every GameManager and outlive
	/// this component. Start resets the counters but not these lists. Each list holds the milestone
	/// counts already handled; after the first fighter kill, the fighter list holds 1.
	/// </summary>
	static public List<int> AchievementsList_killedFighter = new List<int>(20);
	static public List<int> AchievementsList_killedCruiser = new List<int>(20);
	static public List<int> AchievementsList_killedStation = new List<int>(20);


	void Update ()
	{
		if(timer==true)
		{
			// The step is fixed per Update call and is not scaled by frame time, so a time of 3
			// reaches zero after 300 frames.
			time-=0.01f;
			
			if(time<=0)
			{
				// Time stays at zero, so MissionComplete runs again on every later frame.
				time=0;
				MissionComplete();
			}
		}
		else 
		if(killedCruiser == objectiveCruiser && killedFighter == objectiveFighter && killedStation == objectiveStation && objectiveFighter!=999 && objectiveCruiser!=999 && objectiveStation!=999)
		{
			// This path is reached only without a timer. All three counts must equal their
			// objectives exactly, and an objective of 999 keeps it from completing. With every
			// objective at 0, the mission completes on the first frame.
			MissionComplete();
		}
		
        // Each milestone is added to its list before the login check, so it is used up whether or
        // not an unlock is sent. The return also skips the remaining checks for this frame.
        // AddObjective caps counts at their objectives, so the 10-fighter milestone needs
        // objectiveFighter of at least 10.
        if (killedFighter == 1 && !AchievementsList_killedFighter.Contains(killedFighter))
        {
            AchievementsList_killedFighter.Add(killedFighter);
            if (!User.LoggedIn()) return;
            Debug.Log("zzzzz");
            AchievementUnlocker unlocker = new AchievementUnlocker("First Blood", "ACHIEVEMENT_KEY_FIRST_BLOOD");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedFighter == 10 && !AchievementsList_killedFighter.Contains(killedFighter))
        {
            AchievementsList_killedFighter.Add(killedFighter);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("Killing Spree", "ACHIEVEMENT_KEY_KILLING_SPREE");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedFighter == 30 && !AchievementsList_killedFighter.Contains(killedFighter))
        {
            AchievementsList_killedFighter.Add(killedFighter);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("Dominating", "ACHIEVEMENT_KEY_DOMINATING");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedFighter == 100 && !AchievementsList_killedFighter.Contains(killedFighter))
        {
            AchievementsList_killedFighter.Add(killedFighter);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("Monster", "ACHIEVEMENT_KEY_MONSTER");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedCruiser == 1 && !AchievementsList_killedCruiser.Contains(killedCruiser))
        {
            AchievementsList_killedCruiser.Add(killedCruiser);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("Galactic Rambo", "ACHIEVEMENT_KEY_GALACTIC_RAMBO");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedCruiser == 5 && !AchievementsList_killedCruiser.Contains(killedCruiser))
        {
            AchievementsList_killedCruiser.Add(killedCruiser);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("The Reaper", "ACHIEVEMENT_KEY_THE_REAPER");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedCruiser == 10 && !AchievementsList_killedCruiser.Contains(killedCruiser))
        {
            AchievementsList_killedCruiser.Add(killedCruiser);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("Star Destroyer", "ACHIEVEMENT_KEY_STAR_DESTROYER");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedCruiser == 20 && !AchievementsList_killedCruiser.Contains(killedCruiser))
        {
            AchievementsList_killedCruiser.Add(killedCruiser);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("Dangerous", "ACHIEVEMENT_KEY_DANGEROUS");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedStation == 1 && !AchievementsList_killedStation.Contains(killedStation))
        {
            AchievementsList_killedStation.Add(killedStation);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("That's no moon...", "ACHIEVEMENT_KEY_NO_MOON");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedStation == 3 && !AchievementsList_killedStation.Contains(killedStation))
        {
            AchievementsList_killedStation.Add(killedStation);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("For the Terre", "ACHIEVEMENT_KEY_FOR_THE_TERRE");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedStation == 5 && !AchievementsList_killedStation.Contains(killedStation))
        {
            AchievementsList_killedStation.Add(killedStation);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("Unstoppable", "ACHIEVEMENT_KEY_UNSTOPPABLE");
            I.UnlockAchievement(unlocker, null);
        }
        if (killedStation == 10 && !AchievementsList_killedStation.Contains(killedStation))
        {
            AchievementsList_killedStation.Add(killedStation);
            if (!User.LoggedIn()) return;
            AchievementUnlocker unlocker = new AchievementUnlocker("Alien Apocalypse", "ACHIEVEMENT_KEY_ALIEN_APOCALYPSE");
            I.UnlockAchievement(unlocker, null);
        }
		
	}
	
	/// <summary>
	/// Killed counts every scored kill of any type; the per-type objective counts are kept
	/// separately by AddObjective.
	/// </summary>
	public void AddScore(int score)
	{
		Score+=score;
		Killed++;
	}
	
	/// <summary>
	/// A type counts only when its objective is above zero, and its count stops at the objective.
	/// With objectiveCruiser at 2, a third cruiser leaves killedCruiser at 2. Any other type string
	/// changes nothing.
	/// </summary>
	public void AddObjective(string type)
	{
		if(objectiveFighter>0)
		if(type=="Fighter")
		{
			if(killedFighter<objectiveFighter)
			killedFighter++;
		}

		if(objectiveCruiser>0)
		if(type=="Cruiser")
		{
			if(killedCruiser<objectiveCruiser)
			killedCruiser++;
		}
		
		if(objectiveStation>0)
		if(type=="Station")
		{
			if(killedStation<objectiveStation)
			killedStation++;
		}
	}
	
	void OnGUI()
	{
    }
	
	public void GameOver()
	{
		// When no GameUI exists, the lookup gives null and nothing changes.
		GameUI ui = (GameUI)FindObjectOfType(typeof(GameUI));
		
		if(ui)
		{
			ui.Mode=1;
		}
	}
	
	public void MissionComplete()
	{
		GameUI ui = (GameUI)FindObjectOfType(typeof(GameUI));
		
		if(ui)
		{
			ui.Mode=3;
		}
	}
}
