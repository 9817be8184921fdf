/*
 * Plain data for one cutscene; replaySpawnId defaults to 777 and parts starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cutscene {
    public string id;
    public string map;
    public string music;
    public Vector3 cameraPosition;
    public float cameraSize;
    public List<CutscenePart> parts = new List<CutscenePart>();
    public int replaySpawnId = 777;
}
