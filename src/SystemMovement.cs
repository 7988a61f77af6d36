using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the computer opponent's token on the same board as the player. EnemyScore indexes the
/// square list that PlayerMovement collected, and the token slides toward that square at one unit
/// per second whenever its Animator is off. Stair and Snake triggers apply the same jumps, delays
/// and slide clips as the player's token, with no ad requests.
/// </summary>
public class SystemMovement : MonoBehaviour {
	public int EnemyScore;
	Animator anim;
	public Vector3 MovePosition;
	/// <summary>
	/// Found once in OnEnable and used only for its Childs. That array must be filled before
	/// EnemyScore leaves 0, and with no PlayerMovement in the scene obj is null.
	/// </summary>
	PlayerMovement obj;
	void OnEnable(){   
		anim = GetComponent<Animator>();
		EnemyScore = 0;
		obj = FindObjectOfType<PlayerMovement>();
		MovePosition = transform.position;
	}
	void Update(){
		// Score 0 skips the lookup and keeps the start position; any other score indexes
		// obj.Childs, where index 0 is the board parent itself.
		if(EnemyScore!=0)
		{
			MovePosition = obj.Childs[EnemyScore].position;
		}
		// An enabled Animator means a snake clip controls the token, so movement waits until
		// WaitToFalse disables it.
		if(!anim.enabled){
			transform.position = Vector3.MoveTowards (transform.position, MovePosition, Time.deltaTime );
		}
	}
	void OnTriggerEnter (Collider collide){
		// A stair acts only when its name equals EnemyScore, the square being aimed at. For
		// example, 40 with EnemyScore 40 starts a one-second wait, after which EnemyScore becomes
		// 79.
		if(collide.tag == "Stair"){ //Up Stair
			if(collide.name == "4" && EnemyScore ==4){
				int Change = Random.Range (0,4);
				if(Change == 2){
				}
				StartCoroutine(WaitToJump(25));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
			else if(collide.name == "9" && EnemyScore ==9){
				int Change = Random.Range (0,4);
				if(Change == 2){
				}
				StartCoroutine(WaitToJump(13));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
			else if(collide.name == "40" && EnemyScore==40){
				int Change = Random.Range (0,4);
				if(Change == 2){
				}
				StartCoroutine(WaitToJump(79));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
			else if(collide.name == "48" && EnemyScore ==48){
				int Change = Random.Range (0,4);
				if(Change == 2){
				}
				StartCoroutine(WaitToJump(68));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
			else if(collide.name == "55" && EnemyScore ==55){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}
				
				StartCoroutine(WaitToJump(95));
				GameObject.Find ("GoUpStairSound").GetComponent<AudioSource>().Play();
			}
		}
		// Snakes lower the score immediately, for example 78 to 38, which also retargets
		// MoveTowards. Every other SnakeN flag is cleared before the matching one is set, so only
		// one slide plays.
		if(collide.tag == "Snake"){ //Down Snake 
			if(collide.name == "22" && EnemyScore == 22){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}
				EnemyScore = 2;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake2",false);
				anim.SetBool ("Snake3",false);anim.SetBool ("Snake5",false);
				anim.SetBool ("Snake4",false);anim.SetBool ("Snake6",false);
				anim.enabled = true;
				anim.SetBool ("Snake1",true);
				// The wait differs per snake, from 0.5 to 1.333 seconds, and sets how long the
				// Animator keeps control before movement resumes.
				StartCoroutine(WaitToFalse("Snake1" , 0.5f ));
				
			}
			else if(collide.name == "46" && EnemyScore==46){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}
				
				EnemyScore =14;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake1",false); anim.SetBool ("Snake3",false);
				anim.SetBool ("Snake4",false);anim.SetBool ("Snake5",false);anim.SetBool ("Snake6",false);
				anim.enabled = true;
				anim.SetBool ("Snake2",true);
				StartCoroutine(WaitToFalse("Snake2" , 1.3f ));
			}
			else if(collide.name == "52" && EnemyScore ==52){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}
				
				EnemyScore =12;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake1",false); 
				anim.SetBool ("Snake2",false);anim.SetBool ("Snake4",false);anim.SetBool ("Snake5",false);anim.SetBool ("Snake6",false);
				anim.enabled = true;
				anim.SetBool ("Snake3",true);
				StartCoroutine(WaitToFalse("Snake3" , 0.583f ));
			}
			else if(collide.name == "78" && EnemyScore ==78){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}
				
				EnemyScore =38;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake1",false); anim.SetBool ("Snake3",false);
				anim.SetBool ("Snake2",false);anim.SetBool ("Snake5",false);anim.SetBool ("Snake6",false);
				anim.enabled = true;
				anim.SetBool ("Snake4",true);
				StartCoroutine(WaitToFalse("Snake4" , 1.333f ));
				
			}
			else if(collide.name == "87" && EnemyScore == 87){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}
				
				EnemyScore =70;
				GameObject.Find ("BackgroundGameplay").GetComponent<AudioSource>().Play();
				anim.SetBool ("Snake1",false);anim.SetBool ("Snake3",false);
				anim.SetBool ("Snake4",false);anim.SetBool ("Snake2",false);anim.SetBool ("Snake6",false);
				anim.enabled = true;
				anim.SetBool ("Snake5",true);
				StartCoroutine(WaitToFalse("Snake5" , 0.717f ));
			}
			else if(collide.name == "97" && EnemyScore ==97){
				int Change = Random.Range (0,4);
				if(Change == 2){ // 1:4
				}
				
				EnemyScore =80;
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
	/// Clears the flag, then disables the Animator, handing the position back to Update.
	/// </summary>
	IEnumerator WaitToFalse(string name, float length) {
		yield return new WaitForSeconds(length);
		anim.SetBool(name, false);
		anim.enabled = false;
		
	}
	/// <summary>
	/// The stair sound plays at once while the token stays at the stair's square for one second;
	/// then EnemyScore jumps.
	/// </summary>
	IEnumerator WaitToJump(int Score) {
		yield return new WaitForSeconds(1);
		EnemyScore = Score;
	}
	
}
