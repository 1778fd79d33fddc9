using UnityEngine;

public class UI_MoveIcon : MonoBehaviour {
	/* @var distance - where the icon starts its entrance from, away from its place */
	public Vector3 distance = new Vector3(-10, 0, 0);
	private Vector3 targetPos;
	private bool isMove;

	// Update is called once per frame
	void Update () {
		if(isMove)
		{
			gameObject.transform.localPosition = Vector3.MoveTowards(gameObject.transform.localPosition, targetPos, Time.deltaTime * 15);
			if(gameObject.transform.localPosition == targetPos)
			{
				isMove = false;
			}
		}
	}

	/* @method - appear
	 * The icon's entrance when its shop opens: it slides from distance away into its place
	 * */
	public void appear()
	{
		targetPos = gameObject.transform.localPosition;
		gameObject.transform.localPosition = targetPos + distance;
		isMove = true;
	}
}
