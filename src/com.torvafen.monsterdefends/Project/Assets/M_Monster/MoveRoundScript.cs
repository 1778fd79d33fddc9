using UnityEngine;

public class MoveRoundScript : MonoBehaviour {
	public float rotation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.eulerAngles += new Vector3(0, 0, rotation * Time.deltaTime);
	}
}
