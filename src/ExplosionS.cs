/*
 * Pushes every Rigidbody within explosionRadius of this object away from it; the static power is
 * refreshed from Val.BombPower each frame, and Explosion scans all Rigidbodies in the scene on
 * each call.
 */
using UnityEngine;

public class ExplosionS : MonoBehaviour {
	private Rigidbody[] physicObject = new Rigidbody[1000];
	static public float power = 300.0f;
	static public float explosionRadius = 7.0f;
	public virtual void Start () {}
	
	public virtual void Update () {
		power = Val.BombPower;
	}
	public virtual void Explosion() {
		physicObject = (Rigidbody[])FindObjectsOfType(typeof(Rigidbody));
		for (int i = 0; i < physicObject.Length; i++)
			if(Vector3.Distance(transform.position,physicObject[i].transform.position) <= explosionRadius)
				physicObject[i].AddExplosionForce (power, transform.position, explosionRadius);
	}
	public virtual void Main () {}
}
