using UnityEngine;
using UnityEngine.UI;

// Fixture: the objects that every map scene holds and that the code looks up: the "Map" root with
// its SceneCreation, the player, the cameras, the background and the map's GUI.
public static class MapScene
{
    // Registers a map scene under this name; extra adds the scene's own objects under "Map".
    public static void Register(string sceneName, System.Action<GameObject> extra = null)
    {
        Engine.RegisterScene(sceneName, () =>
        {
            GameObject map = Build();
            if (extra != null) extra(map);
        });
    }

    public static GameObject Build()
    {
        GameObject map = Make.Object("Map");
        Make.Object("Scene Creation", map, typeof(SceneCreation)).GetComponent<SceneCreation>().sceneGameObjectName = "Map";

        GameObject player = Make.Object("Player", map, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(PlayerMovement));
        player.tag = "Player";
        player.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);

        GameObject camera = Make.Object("Main Camera", map, typeof(Camera), typeof(GetScreenshot));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        Make.Object("Black Camera", map, typeof(Camera)).GetComponent<Camera>().enabled = false;

        // A 40 by 30 unit background: the camera stays inside it.
        GameObject background = Make.Object("Background", map);
        Make.Object("Ground", background, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite =
            Sprite.Create(new Texture2D(4000, 3000), new Rect(0, 0, 4000, 3000), new Vector2(0.5f, 0.5f));

        GameObject gui = Make.Object("MapGUI", map, typeof(Canvas), typeof(ListOfObjects));
        PartyPanels(gui);
        ObjectivePanel(gui);
        Make.Button("Menu Button", gui, typeof(MenuButton));
        Make.Button("Interact Button", gui, typeof(InteractButton));
        GameObject skip = Make.Object("Skip Cutscene Button", gui);
        Make.Button("Button", skip, typeof(EndCutsceneButton));
        GameObject pause = Make.Object("Pause Cutscene Button", gui);
        Make.Button("Button", pause, typeof(PauseCutsceneButton));
        Make.Text("Text", pause, "Pause");
        GameObject fadeIn = Make.Object("Fade In", gui);
        skip.SetActive(false);
        pause.SetActive(false);
        gui.GetComponent<ListOfObjects>().allObjects.AddRange(new[] { skip, pause, fadeIn });
        return map;
    }

    // The party's panels: one per party slot, the second to fourth shown only for that many members.
    static void PartyPanels(GameObject gui)
    {
        UpdateMapPlayerPanels panels = Make.Object("Player Panel", gui, typeof(UpdateMapPlayerPanels)).GetComponent<UpdateMapPlayerPanels>();
        GameObject[] slots = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            slots[i] = Make.Object("Player " + (i + 1), panels.gameObject, typeof(UpdatePlayerMapStatus));
            slots[i].GetComponent<UpdatePlayerMapStatus>().playerPosition = i + 1;
            Make.Object("Health", slots[i], typeof(Image));
            Make.Object("Portrait", slots[i], typeof(Image));
            for (int a = 1; a <= 3; a++) Make.Text("Ammo", Make.Object("Ammo " + a, slots[i]));
        }
        panels.player2Panel = slots[1];
        panels.player3Panel = slots[2];
        panels.player4Panel = slots[3];
    }

    // The mission's objective, with the particles it moves out on a change, and the bounties list.
    static void ObjectivePanel(GameObject gui)
    {
        GameObject objective = Make.Object("Objective Panel", gui, typeof(UpdateObjectiveUI));
        Make.Text("Objective", objective);
        Make.Object("Objective Particles", objective, typeof(ParticleSystem));
        GameObject bounties = Make.Object("Bounties Panel", objective, typeof(Image), typeof(UpdateBountiesUI));
        Make.Text("Label", bounties);
        Make.Text("Bounties", bounties);
    }
}
