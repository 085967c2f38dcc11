/*
 * Draws a scrolling altitude ladder of five labelled marks, 54 units apart, under numberParent.
 * Each frame numberParent eases toward a y proportional to the plane's height, and a readout shows
 * that value. A mark that scrolls past upMax or downMax is replaced by one 270 units the other
 * way, labelled 100 lower or higher, so five marks cover any height. Only marks between downRage
 * and upRage are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HightGraduation : MonoBehaviour {
	public tk2dTextMesh speedValueText;
	
	public GameObject numberParent;
	
	public GameObject numberMesh;
	
	private ArrayList numbers = new ArrayList();
	
	private Vector3 targetPoint;
	
	public float gameToWorldScale = 1;
	public float showValueScale = 1;
	public float changeSpeed = 100;
	
	public float upRage = 130;
	public float downRage = -109;
	public float upMax = 137;
	public float downMax = -133;
	void Start () {
		targetPoint = numberParent.transform.localPosition;
		numbers.Add(ReturnNumber("40",new Vector3(0,108,0)));
		numbers.Add(ReturnNumber("20",new Vector3(0,54,0)));
		numbers.Add(ReturnNumber("0",new Vector3(0,0,0)));
		numbers.Add(ReturnNumber("-20",new Vector3(0,-54,0)));
		numbers.Add(ReturnNumber("-40",new Vector3(0,-108,0)));
	}
	
	
	void Update () {
		// The ladder moves opposite to the plane's height, scaled by gameToWorldScale; the readout
		// is red while this target y is positive and green otherwise.
		targetPoint.y = -gameToWorldScale*GameObject.Find ("GamePlane").transform.position.y;
		
		if(targetPoint.y > 0)
	
	{
		speedValueText.color = new Color(1,0,0,1);
	}
	else
	{
		speedValueText.color = new Color(0,1,0,1);
	}
		
		speedValueText.text = ((int)(targetPoint.y*showValueScale)).ToString();
		speedValueText.Commit();
		
		// Lerping by deltaTime*2 closes part of the gap each frame, so the ladder trails the plane
		// smoothly.
		numberParent.transform.localPosition = Vector3.Lerp(numberParent.transform.localPosition,targetPoint,Time.deltaTime*2);
		
		foreach(tk2dTextMesh mesh in numbers)
	{
		if(mesh.gameObject.transform.localPosition.y + numberParent.transform.localPosition.y > upMax)
	{
		// For example, "40" at local y 108 passing upMax becomes "-60" at y -162, one step below
		// "-40". The loop breaks after one swap because the list has just been changed during
		// enumeration, so any further mark waits for the next frame.
		int a = int.Parse(mesh.text)-100;
		numbers.Remove(mesh);
		Vector3 v = mesh.gameObject.transform.localPosition;
		v.y -= 270;
		numbers.Add(ReturnNumber(a.ToString(),v));
		 Destroy(mesh.gameObject);
		break;
	}
		if(mesh.gameObject.transform.localPosition.y + numberParent.transform.localPosition.y < downMax)
	{
		int a = int.Parse(mesh.text)+100;
		numbers.Remove(mesh);
		Vector3 v = mesh.gameObject.transform.localPosition;
		v.y += 270;
		numbers.Add(ReturnNumber(a.ToString(),v));
		 Destroy(mesh.gameObject);
		break;
	}
	}
		
		foreach(tk2dTextMesh mesh in numbers)
	{
		// Marks outside the visible band are hidden by zero scale.
		if(mesh.gameObject.transform.localPosition.y + numberParent.transform.localPosition.y <= upRage 
			&& mesh.gameObject.transform.localPosition.y + numberParent.transform.localPosition.y >=downRage)
		{
		
		mesh.gameObject.transform.localScale = new Vector3(1,1,1);
		}
		else
		{
			mesh.gameObject.transform.localScale = new Vector3(0,0,0);
		}
	}
	}
	private tk2dTextMesh ReturnNumber(String num,Vector3 localpoint)
	{
		// Builds a mark from the numberMesh prefab under numberParent, coloured red for negative
		// labels and green otherwise.
		tk2dTextMesh mesh = ((GameObject)Instantiate(numberMesh)).GetComponent<tk2dTextMesh>();
		mesh.gameObject.transform.parent = numberParent.transform;
		if(int.Parse(num) <0)
		{
		mesh.color = new Color(1,0,0,1);
		}
		else
		{
			mesh.color = new Color(0,1,0,1);
		}
		mesh.text = num;
		mesh.Commit();
		mesh.gameObject.transform.localPosition = localpoint;
		return mesh;
	}
}
