using UnityEngine;
using UnityEngine.UI;

// Fixture: a driving mission's objects that the driving scripts look up: the "Driving" root with
// its manager, camera and truck, checkpoints, a rock, the exit, and the UI's victory banner and
// skip button. The truck starts at the origin on the first checkpoint; the second checkpoint is
// 2 up, the rock 5 up, the exit 4 right.
public static class DrivingScene
{
    public static void Register(string sceneName)
    {
        Engine.RegisterScene(sceneName, () => Build(sceneName));
        // The blank map that DrivingManager slots under the drive.
        MapScene.Register("blank");
    }

    static void Build(string sceneName)
    {
        GameObject driving = Make.Object("Driving");
        Make.Object("DrivingManager", driving, typeof(DrivingManager)).GetComponent<DrivingManager>().drivingSceneName = sceneName;
        GameObject camera = Make.Object("Main Camera", driving, typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject truck = Make.Object("DrivingPlayer", driving, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DrivingPlayerMovement));
        truck.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        DrivingPlayerMovement movement = truck.GetComponent<DrivingPlayerMovement>();
        movement.acceleration = 0.5f;
        movement.maxSpeed = 5;
        movement.friction = 0.9f;
        movement.momentumChangeSpeed = 2;
        movement.animationSpeed = 1;

        Trigger("Start", driving, Vector3.zero, typeof(DrivingCheckpoint));
        Trigger("Checkpoint", driving, new Vector3(0, 2, 0), typeof(DrivingCheckpoint));
        Trigger("Rock", driving, new Vector3(0, 5, 0), typeof(DrivingRock));
        Trigger("Exit", driving, new Vector3(4, 0, 0), typeof(DrivingMissionExit));

        GameObject ui = Make.Object("DrivingUI", driving, typeof(Canvas));
        GameObject victory = Make.Object("Victory", ui, typeof(Image));
        victory.GetComponent<Image>().enabled = false;
        Make.Text("Text", victory, "Victory").enabled = false;

        Button skip = Make.Button("Skip Button", ui, typeof(DrivingSkipButton));
        Make.Text("Text", skip.gameObject, "Press accept to skip").enabled = false;
        Make.Object("Icon", skip.gameObject, typeof(Image));
        foreach (Image image in skip.GetComponentsInChildren<Image>()) image.enabled = false;
        skip.enabled = false;
    }

    static void Trigger(string name, GameObject parent, Vector3 position, System.Type component)
    {
        GameObject go = Make.Object(name, parent, typeof(BoxCollider2D), component);
        go.transform.position = position;
        go.GetComponent<BoxCollider2D>().isTrigger = true;
    }
}
