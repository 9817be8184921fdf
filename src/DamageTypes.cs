using System.Linq;

/// <summary>
/// Four independent components, used both for damage and for armour.
/// </summary>
public class DamageTypes {
	public int ballistic;
	public int thermal;
	public int nuclear;
	public int chemical;
	
	// subtract the first variableelementwise from the second one, and return a result
	// that is not negative.
	public int CalculateTotalDifferenceAsSingleNumber(DamageTypes d)
	{
		// Only components where this exceeds d count: ballistic 10 vs 4 and thermal 3 vs 8 give 6,
		// not 1.
		int result = 0;
		if(ballistic > d.ballistic)
			result += (ballistic - d.ballistic);
		if(thermal > d.thermal)
			result += (thermal - d.thermal);
		if(nuclear > d.nuclear)
			result += (nuclear - d.nuclear);
		if(chemical > d.chemical)
			result += (chemical - d.chemical);
		return result;
	}
	
	// sets all values in this instance to be >= 0, and 
	// adds any difference to the given instance (which is likely the energy bar.)
	// Used in an enemy, because when an enemy is hit with a ballistic shot, they should start
	// transferring damage (I guess that's why enemies *can* have negative values.)
	public void EqualizeToNotLessThanZero(DamageTypes d)
	{
		// Each negative component moves to d as a positive amount: ballistic -3 adds 3 to
		// d.ballistic and becomes 0.
		if(ballistic < 0)
		{
			d.ballistic -= ballistic;
			ballistic = 0;
		}
		if(thermal < 0)
		{
			d.thermal -= thermal;
			thermal = 0;
		}
		if(chemical < 0)
		{
			d.chemical -= chemical;
			chemical = 0;
		}
		if(nuclear < 0)
		{
			d.nuclear -= nuclear;
			nuclear = 0;
		}
	}

	public bool IsZero()
	{
		return ballistic == 0 && chemical == 0 && nuclear == 0 && thermal == 0;
	}
	
	public DamageTypes Copy()
	{
		return new DamageTypes () {ballistic = ballistic, chemical = chemical, nuclear = nuclear, thermal = thermal};
	}

	/// <summary>
	/// Both operators return new instances and leave their operands unchanged.
	/// </summary>
	public static DamageTypes operator +(DamageTypes d1, DamageTypes d2)  {
		return new DamageTypes() {ballistic = d1.ballistic + d2.ballistic, chemical = d1.chemical + d2.chemical, 
			nuclear = d1.nuclear + d2.nuclear, thermal = d1.thermal + d2.thermal};
	}

	public static DamageTypes operator -(DamageTypes d1, DamageTypes d2)  {
		return new DamageTypes() {ballistic = d1.ballistic - d2.ballistic, chemical = d1.chemical - d2.chemical, 
			nuclear = d1.nuclear - d2.nuclear, thermal = d1.thermal - d2.thermal};
	}
}
