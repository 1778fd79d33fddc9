/*
 * On each mouse press, flips this sprite between pressSprite and the starting sprite captured in
 * Start, so it works as an on/off toggle. If any other sprite was set in the meantime, a press
 * restores the starting sprite.
 */
using UnityEngine;

public class M_ClickButtonEffect1 : MonoBehaviour {
	private Sprite currentSprite;
	public Sprite pressSprite;
	// Use this for initialization
	void Start () {
		currentSprite = gameObject.GetComponent<SpriteRenderer>().sprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void OnMouseDown()
	{if(
		(gameObject.GetComponent<SpriteRenderer>().sprite) == currentSprite)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = pressSprite;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = currentSprite;
		}

	}
}
