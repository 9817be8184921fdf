/// <summary>
/// Holds one parsed mission line: its id, name and description text.
/// </summary>
public class MissionDetails {

	public int missionId;
	public string missionName;
	public string details;
}
