/*
 * All four Unity callbacks here are empty, so attaching this component does nothing.
 */
using UnityEngine;

public class UI_AdmobBannerController : MonoBehaviour {
	void Start () {
		
	}
	
	void OnEnable () {
	
	}
	void Update () {
		
	}
	void OnDisable()
	{
		
	}
}
