/// <summary>
/// Kill-count bounty record, updated and marked complete as matching enemies are killed.
/// </summary>
public class Bounty{
	public int _id;
	public int _reward;
	public int _mission;
	public string _enemyToKillName;
	public int _totalToKill;
	public int _numKilled;
	public bool _isComplete;
}
