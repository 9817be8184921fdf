using UnityEngine;
using UnityEngine.UI;

// Fixtures: the "mission select" scene's objects that the code looks up (the manager, the mission
// buttons "2" to "9" with "Exit Mission Select", the details panel, the confirmation panel with
// "Head Out"), and the mission board on the camp's map that opens it.
public static class MissionSelectScene
{
    public static void Register(TextAsset missions = null)
    {
        Engine.RegisterScene("mission select", () => Build(missions ?? Boot.Data("missions.txt")));
    }

    static void Build(TextAsset missions)
    {
        GameObject root = Make.Object("Mission Select");
        GameObject canvas = Make.Object("Canvas", root, typeof(Canvas));
        GameObject list = Make.Object("Mission List", canvas);
        GameObject selected = Make.Object("Mission Selected", canvas);
        GameObject details = Make.Object("Mission Details", canvas);
        Make.Text("Name", details);
        Make.Text("Description", details);

        SelectMissionManager manager = Make.Object("SelectMissionManager", root, typeof(SelectMissionManager)).GetComponent<SelectMissionManager>();
        manager.missionTextAsset = missions;
        manager.missionList = list;
        manager.missionSelected = selected;
        manager.acceptSound = Make.Clip("Accept");
        manager.cancelSound = Make.Clip("Cancel");

        for (int i = 2; i <= 9; i++)
        {
            GameObject mission = Make.Button(i.ToString(), list, typeof(LoadMissionDetails)).gameObject;
            mission.GetComponent<LoadMissionDetails>().missionId = i;
            Make.Text("Text", mission);
        }
        Make.Button("Exit Mission Select", list).onClick.AddListener(manager.ExitMenu);
        Make.Button("Head Out", selected).onClick.AddListener(manager.StartMission);
        selected.SetActive(false);
    }

    // The camp's map with the mission board beside the player.
    public static void RegisterCamp()
    {
        MapScene.Register("camp command center", map =>
        {
            GameObject board = Make.Object("Mission Board", map, typeof(Interactable), typeof(ShowSelectMission));
            board.transform.position = new Vector3(1, 0, 0);
            Make.Button("InteractableButton", board, typeof(InteractableButton));
        });
    }
}
