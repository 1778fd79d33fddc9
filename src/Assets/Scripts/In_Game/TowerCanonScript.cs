/*
 * Turns a tower slot into a tower once three stones are dropped on it. Each stone tag carries a
 * number, and setStone multiplies these into currentTowerValue. When the third stone lands, the
 * product is matched against towerValue to pick a towerPrefab, which is reused from the TowerStack
 * children or instantiated, placed here, and this slot is deactivated. While a stone is carried
 * over the slot, checkTower previews the tower after two stones, and showStone with Update flashes
 * and fades the range sprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TowerCanonScript : MonoBehaviour {

	/* @var range GameObject */
	public GameObject range;

	/* @var effect GameObject */
	public GameObject effect;

	/* @var time Float */
	private float timeShow;

	public Collider2D coll;

	/* @var stones[] GameObject */
	public GameObject [] stones = new GameObject[3];

	/* @var stoneTexture[] GameObject */
	public Sprite[] stoneTexture = new Sprite[6];

	/* @var types[] GameObject */
	public GameObject[] towerPrefab = new GameObject[10];

	/* @var values[] Int */
	private int currentTowerValue = 1;

	/// <summary>
	/// Lookup table where the product of three stone values selects the towerPrefab index; for
	/// example 1*2*3 = 6 picks index 9. The values are distinct, so at most one entry matches.
	/// </summary>
	public int[] towerValue = new int[] {1, 8, 27, 9, 18, 12, 4, 2, 3, 6};
	public int[] stoneValue;

	public Vector2 pos;

	/// <summary>
	/// Number of stones placed so far, from 0 to 3, and also the index of the next stones and
	/// stoneValue entry.
	/// </summary>
	private int stoneOffset;

	// Tower
	public GameObject towerShadow;
	public GameObject rangeBullet;
	public float fixDamage;
	public float fixRange;
	public float fixSpeed;
	public int nameTower;

	private GameObject towerStack;
	// Use this for initialization
	void Start () {
		towerStack = GameObject.Find ("TowerStack");
	}

	void OnEnable() {
		// Clears stones, preview and product so a slot that is enabled again after becoming a
		// tower starts empty.
		stoneValue = new int[3];
		for (int j = 0; j < stones.Length ; j++) {
			stones[j].GetComponent<SpriteRenderer>().sprite = null;
		}
		towerShadow.SetActive (false);

		stoneOffset = 0;
		currentTowerValue = 1;
		nameTower = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (this.timeShow > 0) {
			this.timeShow -= Time.deltaTime;
			Color rd = range.GetComponent<SpriteRenderer>().color;
			// Fades alpha by 2/3 per second; after showStone sets alpha 1 and timeShow 1.5, the
			// alpha reaches 0 as the timer ends.
			rd.a -= 2f/3f * Time.deltaTime;
			range.GetComponent<SpriteRenderer>().color = rd;
		} else {
			Color rd = range.GetComponent<SpriteRenderer>().color;
			rd.a = 0;
			range.GetComponent<SpriteRenderer>().color = rd;
		}

	}

	public void OnMouseEnter() {
		MNG_WorldController1 manager = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;

		// Reacts only while the manager reports an object being carried, and records this slot and
		// its cell as the drop target.
		if (manager.isMove) {
			if(!manager.objCarry.tag.Contains("Tower")) {
				showStone();
			}

			if(manager.objCarry.tag.Contains("Stone")) {
				checkTower(manager.objCarry);
			}
			manager.objOver = this.gameObject;
			manager.posCell = pos;
		}
	}

	public void OnMouseExit() {
		MNG_WorldController1 manager = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;

		if (manager.isMove) {
			hideStone ();
			hideTower();
		}

	}

	public void OnMouseDown() {
		showStone();
	
	}

	public void setStone (GameObject stone) {

		// A full slot ignores further stones, which are only deactivated.
		if (stoneOffset >= 3) {
			stone.SetActive (false);

		} else {
			if (stoneOffset != 3) {
				string typeStone = stone.tag;
				// The tag minus "Stone" must be an integer, so "Stone3" gives 3; any other tag
				// makes int.Parse throw.
				int value = int.Parse (typeStone.Replace ("Stone", string.Empty));
				
				this.currentTowerValue = this.currentTowerValue * value;
				stoneValue [stoneOffset] = value;
				stones [stoneOffset].GetComponent<SpriteRenderer> ().sprite = this.stoneTexture 
					[ (stoneOffset * 3 + (value - 1)) % 6 ];
				stoneOffset ++;
				TextMesh textCount = null;
				int count = 0;

				// Decrements the matching on-screen stone counter, never below zero, and counts a
				// thrown stone for achievements.
				switch (stone.GetComponent<EFF_StoneEffect>().effect.name) {
				case "stone2Effect":
					textCount = GameObject.Find("CountRedStone").GetComponent<TextMesh>();
					count = int.Parse(textCount.text);
					if(count > 0) {
						count --;
						textCount.text = count +"";
					}
					GameObject.Find("Achivement").GetComponent<AchivementSystem>().countStoneThrow();
					break;
				case "IceEffect":
					textCount = GameObject.Find("CountBlueStone").GetComponent<TextMesh>();
					count = int.Parse(textCount.text);
					if(count > 0) {
						count --;
						textCount.text = count +"";
					}
					GameObject.Find("Achivement").GetComponent<AchivementSystem>().countStoneThrow();
					break;
				case "stone1Effect":
					textCount = GameObject.Find("CountYellowStone").GetComponent<TextMesh>();
					count = int.Parse(textCount.text);
					if(count > 0) {
						count --;
						textCount.text = count +"";
					}
					GameObject.Find("Achivement").GetComponent<AchivementSystem>().countStoneThrow();
					break;
				default:
					break;
				}
			}

			if (stoneOffset == 3) {
				GameObject.Find("Achivement").GetComponent<AchivementSystem>().countSetFullTower();
				GameObject.Find("Achivement").GetComponent<AchivementSystem>().countDiffentTowerInOneGame();
				
				for (int i = 0; i < 10; i++) {
					if (currentTowerValue == towerValue [i]) {
						if(i == 2 ){
							GameObject.Find("Achivement").GetComponent<AchivementSystem>().checkFirstTVFTower ("Thunder");

						} else if (i == 0) {
							GameObject.Find("Achivement").GetComponent<AchivementSystem>().checkFirstTVFTower ("Volcano");

						} else if (i == 1) {
							GameObject.Find("Achivement").GetComponent<AchivementSystem>().checkFirstTVFTower ("Frozen");

						}
						GameObject towerTemp = null;
						// Looks among TowerStack's children for an inactive tower with the same
						// name to reuse before instantiating.
						for(int j = 0; j < towerStack.transform.childCount; j++) {
							if(towerStack.transform.GetChild(j).name == towerPrefab[i].name &&
						   	   !towerStack.transform.GetChild(j).gameObject.activeInHierarchy) {
								towerTemp = towerStack.transform.GetChild(j).gameObject;
								break;
							}
						}

						if(towerTemp == null) {
							towerTemp = Instantiate (towerPrefab [i]) as GameObject;
							towerTemp.transform.parent = this.gameObject.transform.parent;
							// New towers take the prefab name so the name comparison against
							// towerPrefab can match them.
							towerTemp.name = towerPrefab[i].name;
						}
						towerTemp.SetActive(true);
						towerTemp.transform.position = this.gameObject.transform.position;
						towerTemp.SendMessage("SetPos", pos, SendMessageOptions.DontRequireReceiver);
						towerTemp.transform.parent = this.gameObject.transform.parent;
						towerTemp.transform.localScale = this.gameObject.transform.localScale;

						// The slot hides itself once replaced, and OnEnable resets it if it is
						// shown again.
						this.gameObject.SetActive (false);
						break;
					}
				}
			} 
		}
		// The dropped stone is deactivated in every case, whether it was used or not.
		stone.SetActive (false);

	}

	public void showStone() {
		this.timeShow = 1.5f;
		
		Color rd = range.GetComponent<SpriteRenderer>().color;
		rd.a = 1;
		range.GetComponent<SpriteRenderer>().color = rd;
	}

	public void hideStone() {
		
		Color rd = range.GetComponent<SpriteRenderer>().color;
		rd.a = 0;
		range.GetComponent<SpriteRenderer>().color = rd;
	}

	public void ShowEffect () {
		this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		effect.SetActive (true);
		StartCoroutine (ShowTower ());
	}

	public IEnumerator ShowTower () {

		// After 0.6 seconds the sprite returns and the attack range object is enabled with its
		// target cleared.
		yield return new WaitForSeconds(0.6f);
		this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		rangeBullet.SetActive (true);
		rangeBullet.GetComponent<TW_AttackHit> ().enemy = null;
	}

	public void checkTower(GameObject stone) {
		// The preview applies only with two stones placed and shows what the carried third stone
		// would produce.
		if (stoneOffset == 2) {
			string typeStone = stone.tag;
			int value = int.Parse (typeStone.Replace ("Stone", string.Empty));
			value *= this.currentTowerValue;

			for (int i = 0; i < 10; i ++) {
				if (value == towerValue[i]) {
					towerShadow.GetComponent<SpriteRenderer>().sprite = towerPrefab[i].GetComponent<SpriteRenderer>().sprite;
					towerShadow.SetActive(true);
				}
			}
		}
	}

	public void hideTower () {
		towerShadow.GetComponent<SpriteRenderer>().sprite = null;
		towerShadow.SetActive (false);
	}

	public void Remove () {
		// Moves the tower off to y = -20 and stops attacks at once, then deactivates it after 5
		// seconds.
		this.gameObject.transform.position = new Vector3 (0, -20f, 0);
		rangeBullet.GetComponent<TW_AttackHit> ().enemy = null;
		rangeBullet.SetActive (false);
		StartCoroutine (RemoveTower ());
	}

	private IEnumerator RemoveTower () {

		yield return new WaitForSeconds (5f);
		this.gameObject.SetActive (false);
	}
}
