/*
 * Runs a game clock in which one minute lasts SecondsInOneMinute real seconds, with hours rolling
 * from 23 to 0 and the global cloud values sometimes rerolled on the hour. Each frame it also
 * tilts and dims the Sun light and sets the skybox exposure from that clock. The hour and minute
 * are static, so every instance shares them.
 */
using UnityEngine;
[System.Serializable]
public class InGameTime : MonoBehaviour
{


	public int StartTime = 10;
	[System.NonSerialized]
	public static int CurHours = 10;
	[System.NonSerialized]
	public static int CurMins;
	[System.NonSerialized]
	public static float NextMin;
	public bool  ShowTime;
	public Light Sun;
	private float  LightInt = 1.0f;
	private Transform SunT;
	public Material SkyBox;
	public float  SecondsInOneMinute = 60f;
	private float  mod = 1.0f;
	private float  SunPos;
	private float  CloudRandom;
	private int  WeatherChange;


public virtual void Start () 
{
	CurHours = StartTime;
	Weather();
	if(Sun != null) SunT = Sun.gameObject.transform;
	CurHours = Mathf.Clamp(CurHours,0,23);
	CurMins = Mathf.Clamp(CurMins, 0, 59);
	// Sun pitch starts at 15 degrees per hour past 06:00, so a start hour of 10 gives 60.
	SunPos = (CurHours-6)*15;

}

public virtual void Update () 
{
	// Speed factor for sun and light drift: 60 seconds per minute gives 1, and 30 gives 2.
	mod = 60/(SecondsInOneMinute);
	if (NextMin <= 0){
		NextMin = SecondsInOneMinute;
		if (CurMins < 59) CurMins++;
		else{
			CurMins = 0;
			// Integer Random.Range excludes 3, so the weather rerolls on about one hour change in
			// three.
			WeatherChange = Random.Range(0,3);
			if(WeatherChange ==1) Weather();
			if (CurHours < 23) CurHours++;
			else CurHours = 0;

		}

	}
	else NextMin -= 1 * Time.deltaTime;
	if (CurHours > 4 && CurHours < 21) SunPos += 0.0041f * mod * Time.deltaTime;
	else
	SunPos = -25;

	if(CurHours >17 && LightInt > 0.1f) LightInt -= 0.000020f * mod * Time.deltaTime;
	if(CurHours < 16 && CurHours > 5 && LightInt <1) LightInt += 0.000020f * mod * Time.deltaTime;

	if(Sun != null)
	{
	Sun.intensity = LightInt;
	SunT.rotation = Quaternion.Euler(SunPos,0,0);
	}

	if(SkyBox != null) SkyBox.SetFloat("_Exposure", LightInt);
}

public virtual void OnGUI () 
{
if (ShowTime == true)     GUILayout.Label("" + CurHours + ":"+ CurMins+ "");



}

public virtual void  Weather (){
// The integer range 0 to 199, divided by 100, gives cloud values from 0 to 1.99.
CloudRandom = Random.Range(0,200);
CloudRandom = CloudRandom / 100;
Shader.SetGlobalFloat( "ls_cloudthickness", CloudRandom);
CloudRandom = Random.Range(0,200);
CloudRandom = CloudRandom / 100;
Shader.SetGlobalFloat( "ls_cloudsharpness", CloudRandom);
}
 
}
