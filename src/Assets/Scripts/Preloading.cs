using UnityEngine;

public class Preloading : MonoBehaviour {
	/* @var isLoadData - set by CheckApplication when the check is over */
	public bool isLoadData;
	private bool isLoading;

	// Update is called once per frame
	void Update () {
		if (isLoadData && !isLoading) {
			isLoading = true;
			Application.LoadLevel ("MenuScene");
		}
	}
}
