/*
 * Runs a scripted tutorial as a chain of steps. The showLabel coroutine shows one numbered child
 * of label for three seconds and then starts the matching step. Each step sets status and the
 * shared timers timeFinger, timeIcon and timeStart, and Update animates whichever step status
 * selects. The order is: label 0, label 1 and PlayTut1 (drag the tower icon to points[1]), label 2
 * and PlayTut2 (drop a stone while monsters spawn), label 3 and PlayTut3 (load three stones into
 * the tower), then label 4, which freezes time until StartGame restarts the chain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TUT_Controller : MonoBehaviour {

	/* @var point[] GameObject */
	public GameObject[] points;
	/* @var monster[] GameObject */
	public GameObject[] monsters;
	public GameObject towerIcon;
	public GameObject stoneIcon;
	public GameObject towerWoodIcon;
	public GameObject towerWood;
	public GameObject towerLight;

	public GameObject finger;
	public GameObject[] stone;

	private float timeStart;

	/// <summary>
	/// A value of 0 leaves Update idle, and 1, 2 and 3 select the tutorial steps; a finished step
	/// sets it back to 0 so nothing moves until showLabel starts the next step.
	/// </summary>
	private int status;

	public float timeFinger;
	public float timeIcon;
	public float timeMove1;
	public float timeMove2;
	
	public Sprite currentFingerIcon;
	public Sprite currentTowerIcon;
	public Sprite currentStoneIcon;

	public TextMesh towerText;
	public TextMesh stoneText1;
	public TextMesh stoneText2;

	public GameObject label;

	/// <summary>
	/// Counts the stones loaded during step 3, from 0 up to 3; it picks the source stone, the tower
	/// slot and the text shown.
	/// </summary>
	private int index;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString ("NU", Encryption.Encrypt("New User"));
		PlayerPrefs.Save ();

		// Monsters stay hidden until the spawmMonster coroutine started by PlayTut2 turns them on.
		for(int i = 0 ; i < monsters.Length; i++) {
			monsters [i].SetActive (false);
		}

		StartCoroutine (showLabel(0));
	}
	

	// Update is called once per frame
	void Update () {

		// Each step has three phases: the finger animates for timeFinger seconds, then the icon
		// animates for timeIcon seconds, then an object is dragged along a path.
		if (status == 1) {
			if(timeFinger > 0) {
				timeFinger -= Time.deltaTime;
				finger.SetActive(true);
				finger.GetComponent<Animator>().enabled = true;
				towerIcon.GetComponent<Animator>().enabled = false;
			} else {

				finger.GetComponent<Animator>().enabled = false;
				finger.GetComponent<SpriteRenderer>().sprite = currentFingerIcon;
				if(timeIcon > 0) {
					timeIcon -= Time.deltaTime;
					towerIcon.GetComponent<Animator>().enabled = true;

				} else {
					towerIcon.GetComponent<Animator>().enabled = false;
					towerIcon.GetComponent<SpriteRenderer>().sprite = currentTowerIcon;
					// timeStart is the distance moved from the fixed start point, growing by 3
					// units per second; MoveTowards stops at the target, so a path 6 units long
					// ends after 2 seconds and the equality check below becomes true.
					timeStart += Time.deltaTime * 3;

					towerWoodIcon.SetActive(true);
					towerWoodIcon.transform.position = Vector3.MoveTowards (points [0].transform.position, points [1].transform.position, timeStart);
					// The finger follows the dragged icon, offset by -15 on z.
					finger.transform.position = towerWoodIcon.transform.position - new Vector3(0,0,15);

					if(towerWoodIcon.transform.position == points[1].transform.position) {
						towerWood.SetActive(false);
						finger.SetActive(false);
						// The tower is moved to the drop point while it is inactive and is shown
						// only afterwards, replacing the dragged icon.
						towerWood.transform.position = points[1].transform.position;

						towerWood.SetActive (true);
						towerWoodIcon.SetActive(false);
						towerWood.GetComponent<TowerCanonScript>().showStone();

						towerText.text = "1";
						status = 0;
						StartCoroutine(showLabel(2));
					}
				}
			}


		} else if (status == 2) {

			if(timeFinger > 0) {
				timeFinger -= Time.deltaTime;
				finger.SetActive(true);
				finger.GetComponent<Animator>().enabled = true;
				finger.GetComponent<Animator>().Play(0);
				stoneIcon.GetComponent<Animator>().enabled = false;
				finger.transform.position = points[2].transform.position  - new Vector3(0,0,15);;
			} else {

				finger.GetComponent<Animator>().enabled = false;
				
				finger.GetComponent<SpriteRenderer>().sprite = currentFingerIcon;
				if(timeIcon > 0) {
					timeIcon -= Time.deltaTime;
					stoneIcon.GetComponent<Animator>().enabled = true;
					stoneIcon.GetComponent<Animator>().Play(0);
				} else {
					stoneIcon.GetComponent<Animator>().enabled = false;
					stoneIcon.GetComponent<SpriteRenderer>().sprite = currentStoneIcon;
					timeStart += Time.deltaTime * 3;
					

					stone[0].SetActive(true);
					stone[0].transform.position = Vector3.MoveTowards (points [2].transform.position, points [3].transform.position, timeStart);
					
					finger.transform.position = stone[0].transform.position - new Vector3(0,0,15);
					if(stone[0].transform.position == points[3].transform.position) {
						finger.SetActive(false);
						stone[0].GetComponent<EFF_StoneEffect>().ShowEffect();
						status = 0;
						// waiting pauses for 3 seconds and then shows label 3, which starts
						// PlayTut3.
						StartCoroutine(waiting());
							stoneText1.text = "3";
					}
				}
			}
		} else if (status == 3) {
			if(timeFinger > 0) {
				timeFinger -= Time.deltaTime;
				finger.SetActive(true);
				finger.GetComponent<Animator>().enabled = true;
				finger.GetComponent<Animator>().Play(0);
				stoneIcon.GetComponent<Animator>().enabled = false;
				finger.transform.position = points[2].transform.position - new Vector3(0,0,15);;
			} else {

				finger.GetComponent<Animator>().enabled = false;
				
				finger.GetComponent<SpriteRenderer>().sprite = currentFingerIcon;
				if(timeIcon > 0) {
					timeIcon -= Time.deltaTime;
					stoneIcon.GetComponent<Animator>().enabled = true;
					stoneIcon.GetComponent<Animator>().Play(0);
				} else {
					stoneIcon.GetComponent<Animator>().enabled = false;
					stoneIcon.GetComponent<SpriteRenderer>().sprite = currentStoneIcon;
					timeStart += Time.deltaTime * 3;

					GameObject obj; Vector3 v;
					// The first two loads reuse stone[0] starting from points[2]; the third uses
					// stone[1] from points[4]; every stone ends at the tower on points[1].
					if(index < 2) {
						obj = stone[0];
						v = points[2].transform.position;
					} else {
						obj = stone[1];
						v = points[4].transform.position;
					}
					obj.SetActive(true);
					obj.transform.position = Vector3.MoveTowards (v, points [1].transform.position, timeStart);

					finger.transform.position = obj.transform.position - new Vector3(0,0,15);
					
					if(obj.transform.position == points[1].transform.position) {
						finger.SetActive(false);
						obj.SetActive(false);
						towerWood.GetComponent<TowerCanonScript>().showStone();

						// index picks the tower's stone slot and its sprite: slots 0 and 2 get
						// stoneTexture[2] and slot 1 gets stoneTexture[5].
						if(index == 0) {
							towerWood.GetComponent<TowerCanonScript>().stones [0].GetComponent<SpriteRenderer> ().sprite = 
								towerWood.GetComponent<TowerCanonScript>().stoneTexture [2];
						} else if (index == 1) {
							towerWood.GetComponent<TowerCanonScript>().stones [1].GetComponent<SpriteRenderer> ().sprite = 
								towerWood.GetComponent<TowerCanonScript>().stoneTexture [5];
						} else {
							towerWood.GetComponent<TowerCanonScript>().stones [2].GetComponent<SpriteRenderer> ().sprite = 
								towerWood.GetComponent<TowerCanonScript>().stoneTexture [2];

							// After the third stone, towerLight replaces towerWood at the same
							// position and label 4 closes the tutorial.
							status = 0;
							towerWood.SetActive(false);
							towerLight.SetActive(true);
							towerLight.transform.position = towerWood.transform.position;
							status = 0;
							StartCoroutine(showLabel(4));
						}
						// After the increment, stoneText1 shows 2 and then 1 for the first two
						// stones, and stoneText2 shows 3 after the third.
						index ++; 
						if(index == 1) {
							stoneText1.text = "2";
						} else if (index == 2) {
							stoneText1.text = "1";
						} else {
							stoneText2.text = "3";
						}
						// For the first two stones this re-arms only the icon phase and the path
						// distance; timeFinger is already 0, so the finger phase is skipped.
						if(index < 3) {
							timeIcon = 1;
							timeStart = 0;
							finger.SetActive(true);
						}
					}
				}
			}
		}
	}

	public void PlayTut1 () {
		timeStart = 0;
		status = 1;
		timeFinger = 1f;
		timeIcon = 1f;

		towerWood.SetActive (false);
	}

	public void PlayTut2 () {

		// Monsters spawn while the stone step is animating.
		StartCoroutine (spawmMonster ());
		timeStart = 0;
		timeFinger = 1f;
		timeIcon = 1f;
		status = 2;

	}

	public void PlayTut3 () {
		timeStart = 0;

		timeFinger = 1f;
		timeIcon = 1f;
		status = 3;
	}

	private IEnumerator spawmMonster() {
		// Each monster appears 2 seconds after the previous one, and the first appears 2 seconds
		// after the call.
		for (int i = 0; i < monsters.Length; i++) {
			yield return new WaitForSeconds(2);
			monsters[i].SetActive(true);
		}
	}

	private IEnumerator showLabel (int numberLabel) {
		label.SetActive (true);
		label.transform.GetChild (numberLabel).gameObject.SetActive (true);

		// WaitForSeconds uses scaled time, so this wait stalls whenever Time.timeScale is 0.
		yield return new WaitForSeconds (3);
		// Label 4 stays visible and the game pauses at timeScale 0; StartGame sets the scale back
		// to 1.
		if (numberLabel != 4) {
			label.transform.GetChild (numberLabel).gameObject.SetActive (false);
		
		} else {
			Time.timeScale = 0;
		}

		if (numberLabel == 1) {
			PlayTut1();
		} else if (numberLabel == 2) {
			PlayTut2();
		} else if (numberLabel == 3) {
			PlayTut3();
		}

		if (numberLabel != 4) {
			label.SetActive (false);
		}
		// Label 0 chains straight to label 1, while labels 2, 3 and 4 are started from Update or
		// from waiting.
		if(numberLabel == 0) {
			StartCoroutine(showLabel(1));
		}

	}

	private IEnumerator waiting () {
		yield return new WaitForSeconds(3);
		StartCoroutine (showLabel (3));
	}

	/// <summary>
	/// Resets time and the stone counter, hides the monsters again and replays the chain from label
	/// 0.
	/// </summary>
	public void StartGame () {
		Time.timeScale = 1;
		index = 0;
		StartCoroutine (showLabel (0));
		for(int i = 0 ; i < monsters.Length; i++) {
			monsters [i].SetActive (false);
		}
	}
}
