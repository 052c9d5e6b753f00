/*
 * Gives a helper character that, once a help button is clicked, chases the current 1v1 enemy while
 * the player's attacker (the static inflictorOfPlayer) has its AI switched off. A timed coroutine
 * then sends the helper to the return object, turns the attacker's AI back on, restores the
 * joystick and hides the helper. Update relies on inflictorOfPlayer being set first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CheatPartner : MonoBehaviour
{

	public GameObject OurPlayer;
	public EnemyAI ai ;
	public static GameObject inflictorOfPlayer;

	public GameObject helpButton;
	public GameObject returnGameObject;

	public bool returnToPavilian = false;

	public GameObject joystick;

	public Gameplayscript gamePlay;

	// Use this for initialization
	void Start ()
	{
		OurPlayer = GameObject.FindGameObjectWithTag ("Player");
		ai = GetComponent<EnemyAI> ();

		gamePlay = GameObject.Find ("GamePlayScript").GetComponent<Gameplayscript> ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		// When this helper is itself the attacker, its target and mask are left unchanged.
		if (inflictorOfPlayer.name == this.gameObject.name) {


		} else {
			if (!returnToPavilian) {
				// onevsoneobject is used as one-based, so a value of 1 picks element 0.
				ai.target = gamePlay.enemy1VS1Players [GameConstants.onevsoneobject - 1];
			
				inflictorOfPlayer.GetComponent<EnemyAI> ().enableAI = false;

				ai.HitLayerMask = 1 << LayerMask.NameToLayer ("Enemy");
			
			}
		
		
			if (returnToPavilian) {
				ai.target = returnGameObject;
				ai.HitLayerMask = 1 << LayerMask.NameToLayer ("Enemy");
			}
		}

	}

	public void helpButtonOnClick ()
	{
		helpButton.SetActive (false);
		this.gameObject.SetActive (true);
		returnToPavilian = false;
		joystick.SetActive (false);

		// The coroutine sets returnToPavilian after 5 seconds, then restores everything one second
		// later.
		StartCoroutine (cheatPartner (5f));
		Debug.Log ("Distance is : " + Vector3.Distance (transform.position, returnGameObject.transform.position));

	}

	IEnumerator cheatPartner (float delay)
	{
		yield return new WaitForSeconds (delay);

		returnToPavilian = true;

		yield return new WaitForSeconds (1f);

		inflictorOfPlayer.GetComponent<EnemyAI> ().enableAI = true;

		joystick.SetActive (true);

		this.gameObject.SetActive (false);

		transform.position = returnGameObject.transform.position;
	}

}
