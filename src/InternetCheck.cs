using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InternetCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	StartCoroutine(CheckInternet());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator CheckInternet(){
	WWW internet = new WWW("www.google.com");
	yield return internet;
	
	// Any request error counts as no connection. The interstitial is loaded only when the request
	// succeeds.
	if(internet.error !=null)
	{
	      Debug.Log("No Internet");
	}
	else
	{
		Debug.Log("Internet Avaliable");
		AdmobAdds.Load_Interstitial();
	}
	}
}
