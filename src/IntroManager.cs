/*
 * Initializes Idnet and tries an automatic login at Awake, logging the outcome. Once the intro
 * object is gone, each frame turns on the spawners, music and logos, hides the canvas, and tilts
 * this object about its local x axis until desiredRot runs out, then enables Mainmeu.
 */
using UnityEngine;

public class IntroManager : MonoBehaviour {

public GameObject eSpawner;
public GameObject fSpawner;
public GameObject music;
public GameObject canvs;
public GameObject logos;
public GameObject intro;

public static bool Terre;
public static bool Osiris;
public static bool Aberdeen;
public float desiredRot;

	private void Awake (){
    Idnet.I.Initialize("YOUR_IDNET_APP_ID", false);
    Idnet.I.AutoLogin((user, autoLoginException) =>
    {
        if (autoLoginException != null)
        {
            Debug.LogError("Autologin failed,probably user not logged-in to https://www.id.net");
        }
        else
        {
            if(Idnet.User.LoggedIn())
            {
                Debug.Log("Auto login success. Nickname " + Idnet.User.Current.Nickname);
            }
        }
    });
}

	void Update (){
	
if(intro == null){
eSpawner.SetActive(true);	
fSpawner.SetActive(true);
music.SetActive(true);
logos.SetActive(true);
canvs.SetActive(false);

// desiredRot counts the frames left to turn, one degree each, so 90 gives 90 frames of turning.
if(desiredRot > 0)
{
transform.Rotate(Vector3.right * -1);
desiredRot -= 1;
} else {
desiredRot = 0;	
GetComponent<Mainmeu>().enabled = true;
}
}

	}
}
