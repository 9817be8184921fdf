/// <summary>
/// Per-character stats; Copy gives the new instance its own armor copy, so later armor changes to
/// either object do not reach the other.
/// </summary>
public class Attributes{
	public int speed;
	public int maxHitPoints;
	public int curHitPoints;
	public DamageTypes armor = new DamageTypes();

	public Attributes Copy()
	{
		return new Attributes () {armor = armor.Copy(), curHitPoints = curHitPoints, maxHitPoints = maxHitPoints, speed = speed};
	}
}
