/*
 * Moves the player's token on a board whose squares are the transforms under parent: PlayerScore
 * picks a square, and each frame the token slides toward it unless its Animator is playing.
 * Trigger colliders tagged Stair or Snake and named by a square number change the score only when
 * the token is heading for that square. Stairs raise it after a one-second delay, snakes lower it
 * at once and play a slide clip, and some hits randomly request an interstitial ad.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovement : MonoBehaviour {
	public Transform parent;
	/// <summary>
	/// Filled in OnEnable; GetComponentsInChildren includes parent's own Transform first, so score
	/// n maps to the n-th transform below it in hierarchy order.
	/// </summary>
	public Transform[] Childs;
	public Vector3 TargetPosition;

	public int PlayerScore;
	public Transform[] StairTargets;
	public Transform[] Snaketargets;
	Animator anim;
	void OnEnable(){   
		anim = GetComponent<Animator>();
		TargetPosition = transform.position;
		getChilds();
		PlayerScore = 0;
	}
	void getChilds(){
		Childs =parent.GetComponentsInChildren <Transform>();
	}
	void Update(){
		// Score 0 never reads Childs and keeps the starting position; any other score must be
		// below Childs.Length or the lookup throws.
		if(PlayerScore!=0)
		{
			TargetPosition = Childs[PlayerScore].position;
		}
		// While the Animator plays a snake clip it owns the position; MoveTowards with
		// Time.deltaTime as the step gives one world unit per second.
		if(!anim.enabled){
			transform.position = Vector3.MoveTowards (transform.position, TargetPosition, Time.deltaTime );
		}
	}
	void OnTriggerEnter (Collider collide){
		// Each stair acts only when its name equals the current score, so a token passing square 4
		// while moving from 3 to 6 ignores it. The jumps are 4 to 25, 9 to 13, 40 to 79, 48 to 68
		// and 55 to 95.
		if(collide.tag == "Stair"){ //Up Stair
			if(collide.name == "4" && PlayerScore ==4){
				// Random.Range with integer bounds excludes the maximum, so Change is 0 or 1 and
				// the ad is requested about half the time.
				int Change = Random.Range (0,2);
				if(Change == 1){
					AdmobAdds.Load_Interstitial();
				}
				StartCoroutine(WaitToJump(25));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
			else if(collide.name == "9" && PlayerScore ==9){
				int Change = Random.Range (0,2);
				if(Change == 1){
					AdmobAdds.Load_Interstitial();
				}
				StartCoroutine(WaitToJump(13));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
			else if(collide.name == "40" && PlayerScore==40){
				int Change = Random.Range (0,2);
				if(Change == 1){
					AdmobAdds.Load_Interstitial();
				}
				StartCoroutine(WaitToJump(79));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
			else if(collide.name == "48" && PlayerScore ==48){
				int Change = Random.Range (0,2);
				if(Change == 1){
					AdmobAdds.Load_Interstitial();
				}
				StartCoroutine(WaitToJump(68));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
			else if(collide.name == "55" && PlayerScore ==55){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}

				StartCoroutine(WaitToJump(95));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
		}
		// Snakes set the score at once: 22 to 2, 46 to 14, 52 to 12, 78 to 38, 87 to 70 and 97 to
		// 80. They then enable the Animator with only the matching SnakeN flag set, so a single
		// slide clip plays.
		if(collide.tag == "Snake"){ //Down Snake
			if(collide.name == "22" && PlayerScore == 22){
				int Change = Random.Range (0,2);
				if(Change == 1){
					AdmobAdds.Load_Interstitial();
				}
				PlayerScore = 2;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.enabled = true;
				anim.SetBool ("Snake1",true);
				anim.SetBool ("Snake2",false);anim.SetBool ("Snake3",false);anim.SetBool ("Snake5",false);
				anim.SetBool ("Snake4",false);anim.SetBool ("Snake6",false);
				StartCoroutine(WaitToFalse("Snake1" , 0.5f ));

			}
			else if(collide.name == "46" && PlayerScore==46){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}

				PlayerScore =14;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake1",false); anim.SetBool ("Snake3",false);
				anim.SetBool ("Snake4",false);anim.SetBool ("Snake5",false);anim.SetBool ("Snake6",false);
				anim.enabled = true;
				anim.SetBool ("Snake2",true);
				StartCoroutine(WaitToFalse("Snake2" , 1.3f ));
			}
			else if(collide.name == "52" && PlayerScore ==52){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}

				PlayerScore =12;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake1",false); 
				anim.SetBool ("Snake2",false);anim.SetBool ("Snake4",false);anim.SetBool ("Snake5",false);anim.SetBool ("Snake6",false);
				anim.enabled = true;
				anim.SetBool ("Snake3",true);
				StartCoroutine(WaitToFalse("Snake3" , 0.583f ));
			}
			else if(collide.name == "78" && PlayerScore ==78){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}

				PlayerScore =38;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake1",false); anim.SetBool ("Snake3",false);
				anim.SetBool ("Snake2",false);anim.SetBool ("Snake5",false);anim.SetBool ("Snake6",false);
				anim.enabled = true;
				anim.SetBool ("Snake4",true);
				StartCoroutine(WaitToFalse("Snake4" , 1.333f ));

			}
			else if(collide.name == "87" && PlayerScore == 87){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}

				PlayerScore =70;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake1",false);anim.SetBool ("Snake3",false);
				anim.SetBool ("Snake4",false);anim.SetBool ("Snake2",false);anim.SetBool ("Snake6",false);
				anim.enabled = true;
				anim.SetBool ("Snake5",true);
				StartCoroutine(WaitToFalse("Snake5" , 0.717f ));
			}
			else if(collide.name == "97" && PlayerScore ==97){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}

				PlayerScore =80;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake1",false);anim.SetBool ("Snake3",false);
				anim.SetBool ("Snake4",false);anim.SetBool ("Snake5",false);anim.SetBool ("Snake2",false);
				anim.enabled = true;
				anim.SetBool ("Snake6",true);
				StartCoroutine(WaitToFalse("Snake6" , 0.717f ));
			}
		}
	}
	/// <summary>
	/// Clears the flag after the given seconds and disables the Animator, which lets Update's
	/// MoveTowards run toward the already updated target.
	/// </summary>
	IEnumerator WaitToFalse(string name, float length) {
		yield return new WaitForSeconds(length);
		anim.SetBool(name, false);
		anim.enabled = false;
		
	}
	/// <summary>
	/// The stair sound starts at once while the token waits one second at the stair's square; the
	/// new score then retargets Update.
	/// </summary>
	IEnumerator WaitToJump(int Score) {
		yield return new WaitForSeconds(1);
		PlayerScore = Score;
	}

}
