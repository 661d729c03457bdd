/*
 * Fires cannon shots from prebuilt pools. Start makes ten inactive copies of ProjObject[MainAmmo]
 * and one of ProjAlt. Shoot reuses them at ShootEffect's position and sets their velocity along
 * its local x at ShootPower. ReloadTime counts down in seconds in Update and gates Shoot, and
 * EffectsS resets it to ReloadTimeDelay. Space calls Shoot every frame, so holding it fires once
 * per reload.
 */
using System;
using UnityEngine;


[Serializable]
public class CannonShooting : MonoBehaviour
{
	//Effects
	public GameObject ShootEffect;
	public GameObject AnimationEffect;
	
//Reload Time is calculated in seconds

	public bool CanShoot;
	
	public int MainAmmo;
	public float ReloadTime;
	public int[] AmmoByTypes;
	public int[] ShootPower;

	public GameObject[] ProjObject;
	public GameObject ProjAlt;
	
	private GameObject[] UsingProj;
	private int Count;
	
	private GameObject AltUsingProj;

	[HideInInspector]
	public float ReloadTimeDelay;

	int ShootedProj;
	
	[HideInInspector]
	public bool NoAmmoFlag;
	
	[HideInInspector]
	public bool PowerShoot;
	
	[HideInInspector]
	public bool SuperShoot;

	public CannonShooting()
	{
		CanShoot=true;
		ReloadTime=1.5f;
		// These arrays hold ten entries, so MainAmmo must be between 0 and 9.
		AmmoByTypes=new int[10];
		ShootPower=new int[10];
		ProjObject=new GameObject[10];
		UsingProj=new GameObject[10];
		Count=9;
		ReloadTimeDelay=1.5f;
	}
	
	
	void Start()
	{
		NoAmmoFlag=false;
	    
		//1-ый колл. 0-й патрон. просто так. Изначально ShootedProj=9
		ShootedProj=9;
			
		//Collective projectile pool!!!
		Count=9;//9s count from 0 to 9= 10 strikethroughs
		while (1!=0)
		{
			// The pool is filled from MainAmmo's prefab only here; later shots use these copies
			// with the ShootPower of the current MainAmmo.
			UsingProj[Count]=Instantiate (ProjObject[MainAmmo],new Vector3(0,0,0),new Quaternion(0,0,0,0));
		    UsingProj[Count].SetActive(false);
			if(Count==0) break;else Count--;
		}
		
		AltUsingProj=Instantiate (ProjAlt,new Vector3(0,0,0),new Quaternion(0,0,0,0));
		AltUsingProj.SetActive(false);
		
		
	}
	
	
	void Update()
	{
		
		//Shoot - control for stand-alone version
		if(Input.GetKey("space"))
		{
		Shoot();
		}
		
		//Reload timer
		if(ReloadTime>0)
		{ReloadTime=ReloadTime-1*Time.deltaTime;}
	}
	
	//Shooting function itself
	public void Shoot()
	{
		//Lets shoot!
		if(CanShoot==true && ReloadTime<=0)
		{

			// With no ammo and no SuperShoot, nothing fires and the reload is not restarted.
			if(AmmoByTypes[MainAmmo]==0) NoAmmoFlag=true;

			
			
			//Power shot
			if(PowerShoot==true)ShootPower[MainAmmo]=ShootPower[MainAmmo]*2;
			
			
			
			//Mode Normal
			if(SuperShoot==false && AmmoByTypes[MainAmmo]>0)
			{
			//Подж
			AmmoByTypes[MainAmmo]=AmmoByTypes[MainAmmo]-1;
				
				EffectsS();
			//Collective projectile pool!!!
			UsingProj[ShootedProj].SetActive(true);
			UsingProj[ShootedProj].transform.position=ShootEffect.transform.position;
			UsingProj[ShootedProj].transform.rotation=ShootEffect.transform.rotation;
			UsingProj[ShootedProj].GetComponent<Rigidbody>().velocity=ShootEffect.transform.TransformDirection(new Vector3(ShootPower[MainAmmo],0,0));
			// Slots go 9, 8, …, 0, then back to 9, so the eleventh shot relocates the first
			// projectile even if it is still in flight.
			if(ShootedProj>0)ShootedProj--;else ShootedProj=9;
			//end of Collective Projectile pool
				}
			
			
			
			//Mode Super
			
			if(SuperShoot==true)
			{
			// Super mode uses no ammo and clears itself, and its single alternate projectile is
			// moved again on each super shot.
			EffectsS();
			SuperShoot=false;
			
			AltUsingProj.SetActive(true);
			AltUsingProj.transform.position=ShootEffect.transform.position;
			AltUsingProj.transform.rotation=ShootEffect.transform.rotation;
			AltUsingProj.GetComponent<Rigidbody>().velocity=ShootEffect.transform.TransformDirection(new Vector3(ShootPower[MainAmmo],0,0));
			}//end of Mode Super
			
			
			//Power back to normal
			
			if(PowerShoot==true) 
			{
			PowerShoot=false;
			// The doubled power is halved after any Shoot that passes the reload gate, even if
			// nothing fired; for example 15 becomes 30, then 15 again.
			ShootPower[MainAmmo]=ShootPower[MainAmmo]/2;}
		}
	}
	
	
	//Effects
	public void EffectsS()
	{
		ReloadTime=ReloadTimeDelay;
		Effects.CannShot(ShootEffect.transform);
		UMSounds.SoundPlay(0);
		if(AnimationEffect!=null)AnimationEffect.GetComponent<Animation>().Play();
		
	}
}
