using UnityEngine;
using UnityEngine.UI;

public class ShowHealth : MonoBehaviour {


	// Update is called once per frame
	void Update () {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// fillAmount runs 0 to 1, so HP 250 fills a quarter.
		GetComponent<Image>().fillAmount = player.GetComponent<DamageManager>().HP/1000f;
	}
}
