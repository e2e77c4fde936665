/*
 * Draws the main menu with immediate-mode GUI every frame: a centred logo, a login or welcome
 * button depending on Idnet sign-in state, and stacked buttons for campaign, survival,
 * achievements and leaderboard. Campaign and Survival each show one planet-choice object and hide
 * the other, while Achievements and Leaderboard open Idnet panels and hide both. FreeGame and
 * Campaign turn a planet name into a scene to load.
 */
using UnityEngine;

public class Mainmeu : MonoBehaviour {
	//Logo
	public GUISkin skin;
	public Texture2D Logo;
	public GameObject Choose_Planet_Free_Game;
	public GameObject Choose_Planet_Campaign;
	
	public Mainmeu()
	{
	}
	private void Start ()
	{
	}
	public void LoginRegister ()
	{
		// The callback runs when the login/register flow finishes; its exception argument is not
		// inspected, and it only logs the nickname if a user is now logged in.
		Idnet.I.LoginRegister((loginRegisterException) =>
			{
				if (Idnet.User.LoggedIn())
				{
					Debug.Log("User logged in: Nickname " + Idnet.User.Current.Nickname);
				}
			});
	}

	//Metodo para jogar jogo livre
	public void FreeGame (string scen)
	{
		// Names other than these three match no check, so nothing is loaded.
		if (scen == "Terre")
		{
			Application.LoadLevel("Invasion");
		}
		if (scen == "Osiris")
		{
			Application.LoadLevel("Osiris");
		}
		if (scen == "Aberdeen")
		{
			Application.LoadLevel("Aberdeen");
		}
	}

	//Metodo para iniciar campanha
	public void Campaign (string scen)
	{
		// Each planet name loads that planet's first mission scene; other names load nothing.
		if (scen == "Terre")
		{
			Application.LoadLevel("1_mission");
		}
		if (scen == "Osiris")
		{
			Application.LoadLevel("1_mission_Osiris");
		}
		if (scen == "Aberdeen")
		{
			Application.LoadLevel("1_mission_Aberdeen");
		}
	}

	public void ShowAchievements()
	{
		Idnet.I.ListAchievements(null);
	}

	public void ShowLeaderboard()
	{
		Debug.Log("Mainmentu ");
		Idnet.I.Leaderboard(null);
	}

	public void OnGUI ()
	{
		if (skin)
		{
			GUI.skin = skin;
		}
		
		//Desenhar Logo
		if (Logo != null)
		{
			// The logo is centred horizontally with its top 250 pixels above screen centre, e.g. a
			// 400-wide logo on 1280x720 lands at x 440, y 110.
			GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width / 2, Screen.height / 2 - 250, Logo.width,Logo.height), Logo);
		}
		//Deseanhar Botão de login
		if (Idnet.User.LoggedIn())
		{
			// This welcome button has no action; it only shows the nickname in custom style 4.
			if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height - 50,400, 40), "Welcome " + Idnet.User.Current.Nickname + "!", skin.customStyles[4]))
			{
				
			}
		}
		else
		{
			if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height - 50, 200, 40), "Login/Register"))
			{
				LoginRegister();
			}
		}

		//Betão de campanha
		if (GUI.Button(new Rect(50, Screen.height / 2, 200, 40), "Campaign"))
		{
			// Showing one planet chooser hides the other, so at most one stays active.
			Choose_Planet_Campaign.SetActive(true);
			Choose_Planet_Free_Game.SetActive(false);
		}
		//Jogo livre
		if (GUI.Button(new Rect(50, Screen.height / 2 + 50, 200, 40), "Survival"))
		{
			Choose_Planet_Free_Game.SetActive(true);
			Choose_Planet_Campaign.SetActive(false);
		}


		//Ficheiro Achievements do utilizador
		if (Idnet.User.LoggedIn())
		{
			if (GUI.Button(new Rect(50, Screen.height / 2 + 100, 200, 40), "Achievements"))
			{
				ShowAchievements();
				Choose_Planet_Free_Game.SetActive(false);
				Choose_Planet_Campaign.SetActive(false);
			}
		}
		else
		{
			// When logged out, this button uses custom style 5 and clicking it does nothing.
			if (GUI.Button(new Rect(50, Screen.height / 2 + 100, 200, 40), "Achievements", skin.customStyles[5]))
			{
				// Do Nothing
			}
		}
		//Score 
		if (GUI.Button(new Rect(50, Screen.height / 2 + 150, 200, 40), "Leaderboard"))
		{
			ShowLeaderboard();
			Choose_Planet_Free_Game.SetActive(false);
			Choose_Planet_Campaign.SetActive(false);
		}
	}
}
