/*
 * On spawn, plays one random clip from Sounds at its position, then applies explosion force, with
 * upward modifier 3, to each collider within Radius whose own object has a Rigidbody.
 */
using UnityEngine;
public class Explosion : MonoBehaviour
{
	public int Force;
	public int Radius;
	public AudioClip[] Sounds;
	void Start()
	{
		//Find rigidbodys in radius and add force for plane ejection
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, Radius);
		
		if(Sounds.Length > 0)
		{
			AudioSource.PlayClipAtPoint(
				Sounds[Random.Range(0,Sounds.Length)], 
				transform.position
				);
		}
		
		foreach (Collider hit in colliders)
		{
			if(hit.GetComponent<Rigidbody>())
			{
				hit.GetComponent<Rigidbody>()
					.AddExplosionForce(
						Force, 
						explosionPos, 
						Radius, 
						3.0f);
			}
		}
	}
}
