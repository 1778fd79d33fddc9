using UnityEngine;

public class UI_PanelAppear : MonoBehaviour {
	public bool isMoveDown;
	public bool isMoveUp;
	public GameObject showObj;
	public GameObject hideObj;

	// Update is called once per frame
	void Update () {
		if(isMoveDown)
		{
			// slide down into view
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, showObj.transform.position, Time.deltaTime * 15);
			if(gameObject.transform.position == showObj.transform.position)
			{
				isMoveDown = false;
			}
		}
		else if(isMoveUp)
		{
			// slide up out of view
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, hideObj.transform.position, Time.deltaTime * 15);
			if(gameObject.transform.position == hideObj.transform.position)
			{
				isMoveUp = false;
			}
		}
	}
}
