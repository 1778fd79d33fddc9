using UnityEngine;
using UnityEngine.UI;
public class UI_ButtonClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.GetComponent<Button> ().onClick.AddListener(() => {  
			setTick();
		});
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void setTick()
	{
		this.GetComponent<Animator>().enabled = true;
		this.GetComponent<Animator> ().Play(0);
	}
}
