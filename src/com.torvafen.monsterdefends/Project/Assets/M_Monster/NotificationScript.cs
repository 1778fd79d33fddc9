using UnityEngine;

public class NotificationScript : MonoBehaviour {
	public SpriteRenderer canon;
	public float timeEnable = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(timeEnable >0)
		{
			timeEnable-=Time.deltaTime;
		}else{
			gameObject.SetActive(false);
		}
	}
	void OnEnable(){
		timeEnable = 1f;
	}
	public void setVisiable(){
		gameObject.SetActive(false);
		canon.enabled = true;
	}
}
