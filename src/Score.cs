/*
 * Sets LaudoScore to 1 through 6 when the entered trigger collider is tagged "01" through "06";
 * any other tag leaves it unchanged.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public int LaudoScore;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collide){
		if(collide.tag == "01")
		{
			LaudoScore = 1;
		}
		if(collide.tag == "02")
		{
			LaudoScore = 2;
		}
		if(collide.tag == "03")
		{
			LaudoScore = 3;
		}
		if(collide.tag == "04")
		{
			LaudoScore = 4;
		}
		if(collide.tag == "05")
		{
			LaudoScore = 5;
		}
		if(collide.tag == "06")
		{
			LaudoScore = 6;
		}
	}
}
