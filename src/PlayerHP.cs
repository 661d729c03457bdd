/*
 * Holds a public integer d, which both the constructor and Start set to 100.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerHP : MonoBehaviour
{
    public int d;

    public PlayerHP() { d = 100; }
    public void Start() { d = 100; }
    public void Update() { }
    public void Main() { }
}
