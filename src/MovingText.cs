using UnityEngine;

public class MovingText : MonoBehaviour {

    public GUISkin guiSkin;

    public float speed = 0.2f;
    public float timeToLive = 2f;
    public string text = "hello";
    private Camera _camera;

    void Start () 
    {
        //Random number between 0 and 360
        var ranNum = Random.Range(0f, 360f);
        // A random z rotation makes the upward Translate move each text in a different direction.
        transform.Rotate(0, 0, ranNum);
        _camera = GameObject.Find("Main Camera").GetComponent<Camera>();
	}

    void Update()
    {
        transform.Translate(Vector3.up * speed * Time.deltaTime);
        timeToLive -= Time.deltaTime;
        if (timeToLive < 0)
        {
            Destroy(gameObject);
        }
    }

    void OnGUI()
    {
        // OnGUI runs once per GUI event, so the text moves in Update, once a frame.
        var pt = this._camera.WorldToScreenPoint(transform.position);

        // GUI coordinates start at the top, screen points at the bottom, hence the y flip.
        GUI.Label(new Rect(pt.x, (Screen.height - pt.y), 1000, 100), text, guiSkin.GetStyle("battleDamageText"));
    }
}
