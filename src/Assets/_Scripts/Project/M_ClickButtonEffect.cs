using UnityEngine;

public class M_ClickButtonEffect : MonoBehaviour {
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
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = pressSprite;

	}
	private void OnMouseUp()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = currentSprite;

	}
}
