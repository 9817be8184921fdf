/*
 * Pulses a two-point line: its width grows at a fixed rate for pulseTime seconds, then shrinks at
 * that rate, and the object is destroyed once the width drops below zero.
 */
using UnityEngine;

public class UpdateLineRenderer : MonoBehaviour
{

	LineRenderer lineRenderer;
	public float maxLineWidth;
	public float pulseTime;

	float timeSinceStart;
	float widthAddedPerTime;
	float curLineWidth;

	bool isIncreasing = true;
	// Use this for initialization
	void Start ()
	{
		lineRenderer = GetComponent<LineRenderer> ();
		// Rate per second: maxLineWidth 0.4 with pulseTime 0.2 gives 2 per second, peaking near
		// 0.4.
		widthAddedPerTime = maxLineWidth / pulseTime;
	}

	public void SetPosition(Vector3 startPos,Vector3 endPos){
		lineRenderer = this.GetComponent<LineRenderer> ();
		lineRenderer.SetPosition (0, startPos);
		lineRenderer.SetPosition (1, endPos);
	}


	// Update is called once per frame
	void Update ()
	{
		timeSinceStart += Time.deltaTime;
		if(timeSinceStart >= pulseTime){
			isIncreasing = false;
		}
		if (isIncreasing) {
			curLineWidth = curLineWidth + (widthAddedPerTime * Time.deltaTime);
		} 
		else {
			curLineWidth = curLineWidth - (widthAddedPerTime * Time.deltaTime);
		}

		if (curLineWidth < 0) {
			Destroy(this.gameObject);
		}
		lineRenderer.SetWidth (curLineWidth, curLineWidth);

	}
}
