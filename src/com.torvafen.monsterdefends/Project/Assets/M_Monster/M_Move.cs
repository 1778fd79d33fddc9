using UnityEngine;

public class M_Move : MonoBehaviour {

	public Vector2 velocity;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
