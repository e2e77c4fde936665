using UnityEngine;

public class SU_Planet : MonoBehaviour {
	
	public Vector3 planetRotation;	
	private Transform _cacheTransform;
	
	// Use this for initialization
	void Start () {
		_cacheTransform = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (_cacheTransform != null) {
			// Scaling by deltaTime makes planetRotation degrees per second, independent of frame
			// rate.
			_cacheTransform.Rotate(planetRotation * Time.deltaTime);
		}
	}
}
