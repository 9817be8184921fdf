/*
 * Plain data for one text part: the text and its closing delay.
 */
using UnityEngine;

public class CutsceneFreeTextData {
    public string text;
    public float timeBeforeClosable;
}
