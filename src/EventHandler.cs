/*
 * An empty component whose Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class EventHandler : MonoBehaviour
{
//events
	public EventHandler()
	{
	}

	void Start()
	{
	}
	
	void Update()
	{
	
	}
}
