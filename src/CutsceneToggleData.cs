/// <summary>
/// Plain data naming a cutscene object by id, with a silent flag.
/// </summary>
public class CutsceneToggleData
{
	public int cutsceneObjectId;
	public bool isSilent;
}
