using UnityEngine;
public class MoverBullet : WeaponBase 
{ 
	public int Lifetime;
	public float Speed = 80.0f;
	public float SpeedMax = 80.0f;
	public float SpeedMult = 1f;
	
	void Start () 
	{
		// Lifetime is whole seconds.
		Destroy (gameObject, Lifetime);	
	}
	
	void FixedUpdate () 
	{
		// Without a rigidbody the bullet never moves.
		if(!GetComponent<Rigidbody>())
		{
			return;
		}
		// Projectiles with rigid bodies
		// if RigidbodyProjectile == true
		if(RigidbodyProjectile)
		{
			// Physics bullets keep their velocity and turn to face it; zero velocity leaves the
			// facing alone.
			if(GetComponent<Rigidbody>().velocity.normalized != Vector3.zero)
			{
				transform.forward = GetComponent<Rigidbody>().velocity.normalized;
			}	
		}else
		{
			// Other bullets get velocity overwritten every step to forward at Speed.
			GetComponent<Rigidbody>().velocity = 
			transform.forward * Speed;
		}
		
		//Add speed if speed max not rached
		if(Speed < SpeedMax)
		{
			// Speed rises by SpeedMult per second and may pass SpeedMax by one step.
			Speed += SpeedMult*Time.fixedDeltaTime;
		}
	}
} 
