using UnityEngine;
using UnityEngine.UI;
public class UI_ButtonBackInNotification : MonoBehaviour {
	public GameObject notification;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Back(){
		notification.SetActive (false);
	}
}
