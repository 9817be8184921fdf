using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// This is a hack script that just sets the X on a graphic element in unity based
/// on a percentage (0 - 1)
/// </summary>
public class SetBarWidth : MonoBehaviour
{
    private float maxBarWidth;
    private Vector3 localScale;

    // Use this for initialization
    void Start ()
    {
        // The starting x scale counts as full width. For example, a start scale of 2 at 0.5 gives
        // 1.
        this.maxBarWidth = this.transform.localScale.x;
        this.localScale = this.transform.localScale;
    }

    public void SetFillAmount(float percentage)
    {
        //Don't allow negative bars
        if (percentage <= 0)
        {
            percentage = 0;
        }

        this.localScale.x = this.maxBarWidth * percentage;
        this.transform.localScale = this.localScale;
    }
}
