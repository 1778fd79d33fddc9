/*
 * A special gem dropped by a monster waits until it is clicked, then flies to the counter object
 * named nameStone, adds one to that counter's number, plays sound 1 and hides itself.
 */
using UnityEngine;

public class ITM_DropStoneSpecial : MonoBehaviour {
	public string nameStone;
	public Vector3 currentPos;
	public bool isMove;
	float distCovered;

	void OnEnable(){
		isMove = false;
		distCovered = 0f;
	}

	void OnMouseDown(){
		isMove = true;
		// With the collider off, further clicks don't reach the gem while it flies.
		GetComponent<Collider2D>().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if(isMove && Time.timeScale > 0)
		{
			GameObject count = GameObject.Find(nameStone);
			// As with coins, the gem is placed along the line from currentPos at a distance
			// growing 15 units per second.
			distCovered = distCovered + Time.deltaTime * 15;
			gameObject.transform.position = Vector3.MoveTowards(currentPos, count.transform.position, distCovered);
			if(gameObject.transform.position == count.transform.position)
			{
				TextMesh textCount = count.GetComponent<TextMesh>();
				textCount.text = (int.Parse(textCount.text) + 1) + string.Empty;
				GameObject.Find("Sound").GetComponent<SoundGame>().playSound(1);
				gameObject.SetActive(false);
			}
		}
	}
}
