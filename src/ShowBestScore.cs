using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class ShowBestScore: MonoBehaviour
{

	public string planet;
	bool showed = false;
	/// <summary>
	/// Best score for each planet, set by the online callbacks when logged in or read from
	/// PlayerPrefs every frame when not.
	/// </summary>
	int sT, sO, sA;
	bool loadedT, loadedO, loadedA;
	/// <summary>
	/// Stops GetScores from sending its three requests again on every frame; it is cleared on
	/// enable so the object can request once more.
	/// </summary>
	bool once;
	void Awake(){
		once = false;
	}
	void OnEnable ()
	{
		once = false;

	}

	/// <summary>
	/// Starts three asynchronous requests, and each callback sets its score and loaded flag
	/// separately.
	/// </summary>
	public void GetScores(){
		if (once) {
			return;
		}
		once = true;
		Idnet.I.Get<int> ("ScoreTerre", delegate(KeyValuePair<string,int> keyValuePair, Exception getException) {
	
			if (getException != null) { // it generally means no int was saved yet where we asked
				this.sT = 0;
				// Setting the flag even on failure ends the loading text and shows 0 for this
				// planet.
				loadedT=true;
				
			} else {
				this.sT = keyValuePair.Value;
				loadedT=true;
			}

		});
		Idnet.I.Get<int> ("ScoreOsiris", delegate(KeyValuePair<string,int> keyValuePair, Exception getException) {
	
			if (getException != null) { // it generally means no int was saved yet where we asked
				this.sO = 0;
				loadedO=true;
				
			} else {
				this.sO = keyValuePair.Value;
				loadedO=true;
			}

		});
		Idnet.I.Get<int> ("ScoreAberdeen", delegate(KeyValuePair<string,int> keyValuePair, Exception getException) {
	
			if (getException != null) { // it generally means no int was saved yet where we asked
				this.sA = 0;
				loadedA=true;
				
			} else {
				this.sA = keyValuePair.Value;
				loadedA=true;
			}

		});
	}

	void Update ()
	{

		if (Idnet.User.LoggedIn ()) {
			// Until all three callbacks have run, the loading text stays, and GetScores returns at
			// once after its first call.
			if(!loadedT || !loadedA || !loadedO){
				GetComponent<Text>().text = "Loading your Best Score...";
				GetScores();
				return;

			}
			// The total is the plain sum, so scores of 10, 20 and 30 show 60.
			GetComponent<Text>().text = "Terre Score: "+this.sT + "\nOsiris Score: "+this.sO + "\nAberdeen Score: "+this.sA + "\n \nTotal Score: " + (this.sT+this.sO+this.sA).ToString();
		
		} else {
			// GetInt returns 0 for a key that was never saved.
			this.sA = PlayerPrefs.GetInt("sA");
			this.sO = PlayerPrefs.GetInt("s0");
			this.sT = PlayerPrefs.GetInt("sT");	
			GetComponent<Text>().text = "Terre Score: "+this.sT + "\nOsiris Score: "+this.sO + "\nAberdeen Score: "+this.sA + "\n \nTotal Score: " + (this.sT+this.sO+this.sA).ToString();
		}

	}
}
