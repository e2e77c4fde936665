/*
 * Demo behaviours: a timed self-destruct, a random orientation on Awake, and a wall that spawns
 * the selected particle prefab where it is clicked, turned to face out along the surface normal.
 */
using UnityEngine;

public class WFX_Demo_DeleteAfterDelay : MonoBehaviour
{
	public float delay = 1;
	
	// Update is called once per frame
	void Update () {
		delay -= Time.deltaTime;
		// Counted in frame time, so a delay of 1 destroys the object on the first frame after one
		// second.
		if (delay < 0) {
			Destroy(gameObject);
		}
	}
}

public class WFX_Demo_RandomDir : MonoBehaviour
{
	public Vector3 min = new Vector3(0,0,0);
	public Vector3 max = new Vector3(0,360,0);
	
	void Awake () {
		transform.eulerAngles = new Vector3(
			Random.Range(min.x, max.x),Random.Range(min.y, max.y),Random.Range(min.z, max.z));
	}
}

public class WFX_Demo_Wall : MonoBehaviour
{
	public WFX_Demo demo;
	
	private void OnMouseDown() {
		RaycastHit hit = new RaycastHit();
		
		if (GetComponent<Collider>().Raycast (
			Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 9999)) {
				GameObject spawned = demo.spawnParticle();
				
				spawned.transform.position = hit.point;
				spawned.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			}
	}
}

public class WFX_Demo : MonoBehaviour
{
	public GameObject[] ParticlePrefabs;
	public int CurrentParticle;

	public GameObject spawnParticle()
	{
		// CurrentParticle must be a valid index into ParticlePrefabs.
		return (GameObject) Instantiate(ParticlePrefabs[CurrentParticle]);
	}
}
