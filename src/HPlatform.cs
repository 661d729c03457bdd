/*
 * Runs an enemy platform. For each of up to three ShootPoints with an expired timer, it casts a
 * ray forward on Layers.CBTarg within Range. On hitting a Cannon-tagged or TargF collider it plays
 * the matching FogPoint's particles and sound, launches a copy of rbody at 80 units/s and waits 5
 * seconds. It can also swing along X between xMin and xMax, follow the player's height, and make
 * moves set by quest. Damage adds PointsOnDestruction and may set the Respawn flag chosen by
 * InitResp.
 */
using System;
using UnityEngine;

[Serializable]
public class HPlatform : MonoBehaviour
{
	public bool MovingX;
	public int xMin;
	public int xMax;
	public int PointsOnDestruction;
	private int maxSpeed;
	private float currentSpeed;
	public GameObject Player;

//v1.2 platform
	public bool ThisIs3CannonPlatform;
	public bool ThisIs1CannonPlatform;

	//v2.2 target and reload quest
	public bool TargetAndReload;
	    
	public GameObject[] ShootPoint;
	//v1.2.2
	public GameObject[] FogPoint;
	private float[] ReloadTimers;
	private Vector3 [] FwdPoint;
	public int Range;
	public RaycastHit hit;
	public Rigidbody rbody;

	//v1.2
	public bool pinPong;
	
	//v2.2
	private Transform PTransorm;
	private int PlSpeed;

	private int RespawnedBy;
	

	public HPlatform()
	{
		maxSpeed = 10;
		// The three-entry arrays pair ShootPoint[a] with FogPoint[a] and ReloadTimers[a].
		ShootPoint = new GameObject[3];
		FogPoint=new GameObject[3];
		ReloadTimers=new float[3];
		FwdPoint=new Vector3[3];
		PlSpeed=4;
		Range=200;
	}

	void Start()
	{

		Player=GameObject.Find("FF");
		
		//v2.2
		PTransorm=Player.transform;
	}

	void Update()
	{
		int a;
		
//Fog Emission v1.2.2

	for(a=0;a<ReloadTimers.Length;a++)
	{
	
	if(ReloadTimers[a]>0) ReloadTimers[a]=ReloadTimers[a]-Time.deltaTime;
	// While nothing is hit, the timer stays at or below 0, so the ray is cast every frame.
	if(ReloadTimers[a]<=0 && ShootPoint[a]!=null)
	{
	FwdPoint[a]=ShootPoint[a].transform.TransformDirection(Vector3.forward);
	if(Physics.Raycast(ShootPoint[a].transform.position,FwdPoint[a],out hit,Range,Layers.CBTarg))
		 if(hit.collider.tag=="Cannon" || hit.collider.name=="TargF")
		{
		FogPoint[a].GetComponent<ParticleSystem>().Play();
		ReloadTimers[a]=5;
		FogPoint[a].GetComponent<AudioSource>().Play();
		Rigidbody rocketInstance;
		rocketInstance = Instantiate (rbody,FogPoint[a].transform.position, FogPoint[a].transform.rotation);
		rocketInstance.velocity=FogPoint[a].transform.TransformDirection(new Vector3(0,0,80));
		}
	}
	}
		
		
		//building on X moving axis
	if(MovingX==true && GameStat.MenState==11)
	{
	//mover to negative
	//pingpung effect
	if(!pinPong)
	{
	// Speed rises by 2/s² up to maxSpeed while short of xMin. Past it, speed falls by 2/s² while
	// still moving, so the platform overshoots, then turns back once speed drops below 1.
	Vector3 pos=transform.position;
	pos.x=pos.x-currentSpeed*Time.deltaTime;
	transform.position=pos;
	if(transform.position.x>xMin && currentSpeed<maxSpeed) currentSpeed=currentSpeed+2*Time.deltaTime;
	if(transform.position.x<xMin) {
	if(currentSpeed>0)currentSpeed=currentSpeed-2*Time.deltaTime;
	if(currentSpeed<1)pinPong=true;
	}
	}
	//mover to positive
	if(pinPong==true)
	{
	Vector3 pos=transform.position;
	pos.x=pos.x+currentSpeed*Time.deltaTime;
	transform.position=pos;
	if(transform.position.x<xMax && currentSpeed<maxSpeed) currentSpeed=currentSpeed+2*Time.deltaTime;
	if(transform.position.x>xMax) {
	if(currentSpeed>0)currentSpeed=currentSpeed-2*Time.deltaTime;
	if(currentSpeed<1)pinPong=false;
	}
	}
	}
	
	//UpDown platforms
	if(GameStat.MenState==10 || GameStat.MenState==11)
	{
	//up
	if(PTransorm.position.y>transform.position.y) {Vector3 pos=transform.position; pos.y=pos.y+2*Time.deltaTime; transform.position=pos;}
	//down
	if(PTransorm.position.y<transform.position.y) {Vector3 pos=transform.position; pos.y=pos.y-2*Time.deltaTime; transform.position=pos;}
	}
	
	//v1.2 platform quest
	if(ThisIs1CannonPlatform==true)
	 {
		// In quests 1000 and 108 it faces the player and closes in at 4 units/s until within 15
		// units.
		if(GameStat.mainQuest[0]==1000 || GameStat.mainQuest[0]==108)
		{
			//turn to player all the time
			transform.LookAt(PTransorm);
	
			//min follow distance check condition
			if(Vector3.Distance(transform.position,PTransorm.position)>15)
			transform.Translate(Vector3.forward*4*Time.deltaTime);

		}
		
		//Metro Defence Quest 1.01 boat back and forth
		if(GameStat.mainQuest[0]==1001)
		{
			// The speed flips at x -40 and 20, moving 5 units/s along local right.
			if(transform.position.x<-40)PlSpeed=5;
			if(transform.position.x>20)PlSpeed=-5;
			transform.Translate(Vector3.right*PlSpeed*Time.deltaTime);
		}
	 }
		
		//Metro Defence level 1.01
		if(GameStat.mainQuest[0]==106 && Val.BalHit>2)
		Destroy (gameObject);
		}

	
	//Addit v1.4
	public void InitResp(int Resp)
	{
	// 1 makes Damage set Respawn.resp and 2 sets Respawn.resp_1; other values set neither.
	RespawnedBy=Resp;
	}
	
	//Addit v1.3
	public void Damage()
	{
		// Adds score and can set a respawn flag; the object is not destroyed here.
		//v1.4 Respawn addition
		if(RespawnedBy==1)Respawn.resp=true;
		if(RespawnedBy==2)Respawn.resp_1=true;
		
		
		
		Val.CurLvlScore+=PointsOnDestruction;
		// Gives one ammo to the player's equipped cannon and counts a hit; in quest 106, Update
		// destroys the platform once BalHit exceeds 2.
		if(TargetAndReload==true){Val.BalHit++;Player.GetComponent<CannonShooting>().AmmoByTypes[Val.EqippedCann]
			=Player.GetComponent<CannonShooting>().AmmoByTypes[Val.EqippedCann]+1;}
	}
}
