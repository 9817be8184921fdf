/*
 * Each physics step puts the camera back at the position it had in Awake, plus a random offset of
 * up to intensity on x and y; at zero intensity it simply holds that position.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
    private Transform mainCamera;
    private Vector3 initialPosition;
    public float intensity = 0.0f;

    private void Awake() {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
        initialPosition = mainCamera.transform.position;
    }

    private void FixedUpdate() {
        Shake();
    }

    public void Shake() {
        Vector3 pos = initialPosition;
        pos.x += Random.Range(-intensity, intensity);
        pos.y += Random.Range(-intensity, intensity);
        mainCamera.transform.position = pos;
    }
}
