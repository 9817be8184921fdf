/*
 * Each frame, places this RectTransform at minus half its parent's width and plus half its
 * parent's height, taken from the parent's sizeDelta. A 200 by 100 parent gives (-100, 50).
 */
using UnityEngine;

public class SnapToRightSide : MonoBehaviour 
{
    private RectTransform parentRT;
    private RectTransform myRT;

	// Use this for initialization
	void Start () 
    {
        parentRT = transform.parent.GetComponent<RectTransform>();
        myRT = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        Vector2 anchoredPosition = myRT.offsetMin;
        anchoredPosition.x = -parentRT.sizeDelta.x * 0.5f;
        anchoredPosition.y = parentRT.sizeDelta.y * 0.5f;
        myRT.anchoredPosition = anchoredPosition;
	}
}
