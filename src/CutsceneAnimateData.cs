/*
 * Plain data naming an animation and an attach id; repeating by default.
 */
using UnityEngine;

public class CutsceneAnimateData {
    public string animation;
    public int attachToId;
    public bool isRepeating = true;
}
