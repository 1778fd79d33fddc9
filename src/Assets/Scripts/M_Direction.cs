/*
 * Expands a path of corner points into unit grid steps, then reveals it one step at a time. On
 * enable it rebuilds the step list and bumps the shared turn counter. Each FixedUpdate tick after
 * a 0.01 s countdown tags the matching cell as Land and places an arrow facing the next step,
 * reusing pooled arrows from ArrowStack. The object deactivates itself after the last step.
 */
using UnityEngine;
using System.Collections.Generic;

public class M_Direction : MonoBehaviour {
	public GameObject arrow;
	public List<object> listPoints;
	private Vector3[] pos;
	public List<Vector3> runnings;
	private bool isRun;
	private float timeCreate;
	private int num ;
	private float timeInterval;
	private int rotation;
	private GameObject arrowStack;
	
	void OnEnable () {
		arrowStack = GameObject.Find("ArrowStack");
		isRun = false;
		num = 0;
		rotation = 0;
		timeInterval = 0.01f;
		timeCreate = 0;
		// listPoints must be assigned before the object is enabled; each entry is a dictionary
		// holding x and y values.
		pos = new Vector3[listPoints.Count];
		runnings.Clear ();
		
		for (int i = 0; i < listPoints.Count; i++) {
			Dictionary<string, object> dict = listPoints[i] as Dictionary<string, object>;
			pos[i] = new Vector3(M_Common.convertStringToInt(dict["x"].ToString()), M_Common.convertStringToInt(dict["y"].ToString()), M_Common.convertStringToInt(dict["y"].ToString()));
		}
		
		// Each segment adds its start point and then unit steps up to and including its end,
		// moving along x if x differs, otherwise along y; e.g. (2,5) to (5,5) adds (2,5), (3,5),
		// (4,5), (5,5).
		for (int i = 0; i < pos.Length-1; i++) {
			runnings.Add (pos[i]);
			if (pos[i].x != pos[i+1].x)
			{
				if (pos[i].x > pos[i+1].x)
				{
					for(float j = pos[i].x; j > pos[i+1].x; )
					{
						j--;
						runnings.Add (new Vector3(j, pos[i].y, -4));
					}
				}
				else
				{
					for(float j = pos[i].x; j < pos[i+1].x; )
					{
						j++;
						runnings.Add (new Vector3(j, pos[i].y, -4));
					}
				}
			}
			else
			{
				if (pos[i].y > pos[i+1].y)
				{
					for(float j = pos[i].y; j > pos[i+1].y; )
					{
						j--;
						runnings.Add (new Vector3(pos[i].x, j, -4));
					}
				}
				else
				{
					for(float j = pos[i].y; j < pos[i+1].y; )
					{
						j++;
						runnings.Add (new Vector3(pos[i].x, j, -4));
					}
				}
			}
		}
		isRun = true;
		
		
		//turn
		MainGameGetData mainData = (MainGameGetData)FindObjectOfType(typeof(MainGameGetData));
		TextMesh turnText = mainData.textTurn;
		// The counter stops at 31; at 30 it becomes 31 but the text keeps showing 30.
		if (mainData.turn < 31) {
			mainData.turn += 1;
			if (mainData.turn < 31) {
				turnText.text = mainData.turn + "/" + mainData.numberRound;
			}
		}
	}
	
	
	void FixedUpdate () {
		if (isRun) {
			if (timeCreate > 0) {
				timeCreate -= Time.deltaTime;
			}else{
				if (num < runnings.Count)
				{
					// Rotation is taken before runnings[num] is overwritten with the cell's world
					// position, so it still compares grid coordinates of this step and the next.
					int rot = setRotation(num);
					GameObject lineTemp  = GameObject.Find("cell" + runnings[num].x + ":" + runnings[num].y);
					runnings[num] = lineTemp.transform.position;
					lineTemp.tag = "Land";
					
					GameObject arrowTemp = drawArrow(num, rot);
					GameObject map = GameObject.Find("Map");
					arrowTemp.transform.parent = map.transform;
					num++;
				}
				else {
					isRun = false;
					gameObject.SetActive(false);
				}
				timeCreate = timeInterval;
			}
		}
	}
	
	/// <summary>
	/// Takes a pooled child named Arrow when ArrowStack has children, else instantiates one; the
	/// caller reparents it to Map, which moves it out of the stack.
	/// </summary>
	GameObject drawArrow (int index, float rotation) {
		GameObject obj = null;
		if (arrowStack.transform.childCount > 0) {
			obj = arrowStack.transform.FindChild("Arrow").gameObject;
			obj.transform.position = runnings[index];
			obj.transform.localEulerAngles = new Vector3 (0, 0, rotation);
			obj.SetActive(true);
		}else{
			obj = Instantiate(arrow, runnings[index], Quaternion.Euler(new Vector3 (0, 0, rotation))) as GameObject;
			obj.name = "Arrow";
		}
		
		return obj;
	}
	
	/// <summary>
	/// Faces the next step: left 270, right 90, down 0, up 180; for the last step or a repeated
	/// point the previous rotation is kept.
	/// </summary>
	int setRotation (int index) {
		if (index < runnings.Count - 1) {
			if (runnings[index].x > runnings[index+1].x) {
				rotation = 270;
			} else if (runnings[index].x < runnings[index+1].x) {
				rotation = 90;
			} else if (runnings[index].y > runnings[index+1].y) {
				rotation = 0;
			} else if (runnings[index].y < runnings[index+1].y) {
				rotation = 180;
			}
		}
		return rotation;
	}
}
