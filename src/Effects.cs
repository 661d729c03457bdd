/*
 * Keeps fixed pools of pre-created water splash, explosion and cannon-shot particle objects and
 * replays them through static calls, so effects are reused rather than created per hit. Start
 * instantiates every pool slot in a stopped state and takes this object's AudioSource. The static
 * Splash, Explosion and CannShot methods then move the next slot to the given transform, play it,
 * and advance that pool's index in a ring. Those methods depend on Start having run first.
 */
using UnityEngine;

public class Effects : MonoBehaviour {
	static public int CurrentSplash = 0;
	static public int CurrentExplosion = 0;
	static public int Splashes = 10;
	static public int Explosions = 10;
	static public int CannShots = 10;
	static public int CurrentCannShots = 0;
	static public int SplashesCount = Splashes;
	static public int ExplosionsCount = Explosions;
	static public int CannShotsCount = CannShots;
	/// <summary>
	/// Sized from the counts when the class is loaded; Start refills these same arrays, so the
	/// counts must not grow beyond these lengths.
	/// </summary>
	static public GameObject[] CratedSplash = new GameObject[Splashes];
	static public GameObject[] CratedExplosion = new GameObject[Explosions];
	static public GameObject[] CratedCannShots = new GameObject[CannShots];
	public GameObject WaterSplash;
	public GameObject ExplosionO;
	static public AudioSource ExplosionSound;
	public GameObject CannShotsO;
	static public AudioSource CannShotsSound;
	
	public virtual void Start () {
		SplashesCount = Splashes;
		ExplosionsCount = Explosions;
		CannShotsCount = CannShots;
		// Fills slots from the last index down to 0; explosions and cannon shots are parked at
		// height 1000 until used.
		while(SplashesCount != 0){CratedSplash[SplashesCount-1] = Instantiate(WaterSplash, Vector3.zero, Quaternion.Euler(-90f,0f,0f)); ((ParticleSystem)  CratedSplash[SplashesCount-1].GetComponent(typeof(ParticleSystem))).Stop();  SplashesCount--;}
		while(ExplosionsCount != 0){CratedExplosion[ExplosionsCount-1] = Instantiate(ExplosionO, new Vector3(0,1000,0), Quaternion.Euler(-90f,0f,0f)); ((ParticleSystem)  CratedExplosion[ExplosionsCount-1].GetComponent(typeof(ParticleSystem))).Stop();  ExplosionsCount--;}
		ExplosionSound = (AudioSource) gameObject.GetComponent (typeof(AudioSource));
		while(CannShotsCount != 0){CratedCannShots[CannShotsCount-1] = Instantiate(CannShotsO, new Vector3(0,1000,0), Quaternion.Euler(0,0,0)); ((ParticleSystem)  CratedCannShots[CannShotsCount-1].GetComponent(typeof(ParticleSystem))).Stop();  CannShotsCount--;}
		// Same AudioSource as ExplosionSound, so a cannon shot and an explosion share, and
		// restart, one sound.
		CannShotsSound = (AudioSource) gameObject.GetComponent (typeof(AudioSource));
	}
	static public void Splash (Transform Where) {
		CratedSplash[CurrentSplash].transform.position = Where.position;
		((ParticleSystem) CratedSplash[CurrentSplash].GetComponent(typeof(ParticleSystem))).Play();
		// Ring index: with Splashes 10 it runs 0 to 9 and back to 0, so the eleventh splash reuses
		// and restarts the first object.
		if(CurrentSplash < Splashes-1) CurrentSplash++;else CurrentSplash = 0;		
	}
	static public void Explosion (Transform Where) {
		ExplosionSound.Play();
		CratedExplosion[CurrentExplosion].transform.position = Where.position;
		((ParticleSystem) CratedExplosion[CurrentExplosion].GetComponent(typeof(ParticleSystem))).Play();
		((ExplosionS)CratedExplosion[CurrentExplosion].GetComponent(typeof(ExplosionS))).Explosion();
		// Explosion also applies physical force through the pooled object's ExplosionS at its new
		// position.
		if(CurrentExplosion < Explosions-1) CurrentExplosion++;else CurrentExplosion = 0;	
	}
	static public void CannShot (Transform Where) {
		CannShotsSound.Play();
		CratedCannShots[CurrentCannShots].transform.position = Where.position;
		CratedCannShots[CurrentCannShots].transform.rotation = Where.rotation;
		((ParticleSystem) CratedCannShots[CurrentCannShots].GetComponent(typeof(ParticleSystem))).Play();
		if(CurrentCannShots < CannShots-1) CurrentCannShots++;else CurrentCannShots = 0;	
	}
	public virtual void Main () {}
}
