using UnityEngine;

public class EFF_NoMoveArround : MonoBehaviour {

	Vector3 currentRoration;
	void Awake()
	{
		currentRoration = gameObject.transform.localEulerAngles;
	}
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		gameObject.transform.localEulerAngles = currentRoration;
	}
}
