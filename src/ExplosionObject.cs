using UnityEngine;
public class ExplosionObject : MonoBehaviour
{
	public Vector3 Force;
	public GameObject Prefab;
	public int Num;
	
	public AudioClip[] Sounds;
	public bool RandomScale;
	public int Scale = 20;
	public float LifeTimeObject = 2;
	/// <summary>
	/// Spawns Num copies at start; Num of zero or less spawns none.
	/// </summary>
	void Start()
	{
		if(Sounds.Length > 0)
		{
		}
		//Create as many prefabs as you want, with specified speed
		if(Prefab)
		{
			for(int i = 0; i < Num; i++)
			{
				//let's add some randomness... but first create it
				var randomOffset = new Vector3(//randomise position near origin
							Random.Range(-10,10),
							Random.Range(-10,20),
							Random.Range(-10,10)
							)/10;
				
				GameObject Temp = 
				(GameObject) Instantiate(
					Prefab, 
					transform.position+randomOffset, 
					transform.rotation
				);
				// Every copy is removed after LifeTimeObject seconds.
				Destroy(Temp, LifeTimeObject);
				float toScale = Scale;
				
				if(RandomScale)
				{
					// Integer range excludes Scale; e.g. Scale 20 gives 1 to 19.
					toScale = Random.Range(1, Scale);
				}
				// Zero or negative scale keeps the prefab's own scale.
				if(toScale > 0)
				{
					Temp.transform.localScale = 
					new Vector3(toScale, toScale, toScale);
				}
				// One random push per axis within plus or minus Force, applied once.
				if(Temp.GetComponent<Rigidbody>())
				{
					//add forces
					var tempForce = new Vector3(
						Random.Range(-Force.x,Force.x), 
						Random.Range(-Force.y,Force.y), 
						Random.Range(-Force.z,Force.z)
					);
					Temp.GetComponent<Rigidbody>()
						.AddForce(tempForce);
				}
			}
		}
	}
}
