/*
 * Turns cam about its Y axis while pressed, following horizontal pointer movement, eases it to a
 * stop on release, and after one idle second spins it slowly on its own.
 */
using UnityEngine;
using System.Collections;

public class MoveCam : MonoBehaviour {
	
	public GameObject cam;
	private float sensitivity = 20f;
	float X;
	float Y;
	
	private bool _isPress;
	
	private float maxDelta = 10f;
	private float y1;
	private float offsetY;
	 
	float timer = 0;
	
	private float x;
	private float y;
	
	private bool canMove;
	
	void OnPress (bool isPress){
		
		if (isPress) { 
			_isPress = true;
			// Movement starts 0.1 s after the first press; canMove is never reset afterwards.
			StopCoroutine(Delay());
			StartCoroutine(Delay());
		} else {
			offsetY = cam.transform.localEulerAngles.y;
			y1 = Y;
			
			maxDelta = Y;
			
			_isPress = false;
		}
	}
	
	IEnumerator Delay(){
		yield return new WaitForSeconds(0.1f);
		canMove = true;
	}
	
	void Update(){
		
		if (canMove){
			if (_isPress){
				
				// filtr_up scales the input by deltaTime * 10; e.g. 2 × 0.167 at 60 fps gives
				// about 0.33 degrees this frame.
				x = filtr_up(Input.GetAxis("Mouse X") * (1 + sensitivity));
				y = filtr_up(Input.GetAxis("Mouse Y") * (1 + sensitivity));
				
			} else {
				
				// Each frame keeps (1 - 2 × deltaTime) of the speed, about 97% at 60 fps.
				x = filtr_down(x);
				y = filtr_down(y);
				
			}
		}
		
		if (!_isPress){
			timer += Time.deltaTime;
		} else {
			timer = 0f;
		}
		
		if (timer > 1f){
			// Lerp clamps its factor, so at frame times of 0.01 s or more this is a fixed 0.05
			// degrees per frame.
			x = Mathf.Lerp(0f, 0.05f, Time.deltaTime * 100);
		}
		
		cam.transform.Rotate(0f,x,0f);
		
	}
	
	private float filtr_up 	(float number){
		return Mathf.Lerp(0, number , Time.deltaTime * 10);
	}
	
	private float filtr_down(float number){
		return Mathf.Lerp(number, 0, Time.deltaTime * 2);
	}
}
