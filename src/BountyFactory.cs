/// <summary>
/// Builds Bounty records from hard-coded ids and applies the shop unlocks tied to some of them.
/// GetBounty creates a fresh Bounty for each call and fills in the enemy name, reward, kill count
/// and mission for the requested id. GetSpecialReward adds item names to
/// Globals.shopOptionsAvailable and returns a message describing what was added. Ids 14 to 16 carry
/// a zero _reward, and they are the ids that GetSpecialReward acts on.
/// </summary>
public static class BountyFactory
{
	public static Bounty GetBounty(int id)
	{
		Bounty thisBounty = new Bounty();
		// The id is set before any branch, so an id with no matching block still returns a Bounty
		// carrying that id, with every other field at its default.
		thisBounty._id = id;

		// Each block is a separate if rather than an else-if, so every block whose id matches runs
		// in order.
		if(id == 1)
		{
			thisBounty._enemyToKillName = "Snake";
			thisBounty._reward = 25;
			thisBounty._totalToKill = 10;
			thisBounty._mission = 1;
		}

		if(id == 2)
		{
			thisBounty._enemyToKillName = "Outlaw Ambusher";
			thisBounty._reward = 20;
			thisBounty._totalToKill = 5;
			thisBounty._mission = 1;
		}

		if(id == 3)
		{
			thisBounty._enemyToKillName = "Corrupted Snake";
			thisBounty._reward = 20;
			thisBounty._totalToKill = 10;
			thisBounty._mission = 2;
		}

		if(id == 3)
		{
			thisBounty._enemyToKillName = "Swamp Imp";
			thisBounty._reward = 30;
			thisBounty._totalToKill = 8;
			thisBounty._mission = 2;
		}

		if(id == 3)
		{
			thisBounty._enemyToKillName = "Swamp Herder";
			thisBounty._reward = 20;
			thisBounty._totalToKill = 1;
			thisBounty._mission = 2;
		}

		if(id == 4)
		{
			thisBounty._enemyToKillName = "Corruptor";
			thisBounty._reward = 75;
			thisBounty._totalToKill = 1;
			thisBounty._mission = 2;
		}

		if(id == 5)
		{
			thisBounty._enemyToKillName = "Broen";
			thisBounty._reward = 75;
			thisBounty._totalToKill = 1;
			thisBounty._mission = 2;
		}

		if(id == 6)
		{
			thisBounty._enemyToKillName = "Flame Armor";
			thisBounty._reward = 50;
			thisBounty._totalToKill = 3;
			thisBounty._mission = 4;
		}

		if(id == 7)
		{
			thisBounty._enemyToKillName = "Phase Armor";
			thisBounty._reward = 50;
			thisBounty._totalToKill = 3;
			thisBounty._mission = 4;
		}

		if(id == 8)
		{
			thisBounty._enemyToKillName = "Dark Phase Armor";
			thisBounty._reward = 50;
			thisBounty._totalToKill = 1;
			thisBounty._mission = 4;
		}

		// Ids 9 to 13 set no _mission, so that field keeps whatever the new Bounty starts with.
		if(id == 9)
		{
			thisBounty._enemyToKillName = "Forest Mech";
			thisBounty._reward = 100;
			thisBounty._totalToKill = 20;
		}

		if(id == 10)
		{
			thisBounty._enemyToKillName = "Forest Sniper";
			thisBounty._reward = 50;
			thisBounty._totalToKill = 5;
		}

		if(id == 11)
		{
			thisBounty._enemyToKillName = "Forest Medbot";
			thisBounty._reward = 60;
			thisBounty._totalToKill = 12;
		}

		if(id == 12)
		{
			thisBounty._enemyToKillName = "Forest Targeter";
			thisBounty._reward = 75;
			thisBounty._totalToKill = 3;
		}

		if(id == 13)
		{
			thisBounty._enemyToKillName = "Bandit Leader";
			thisBounty._reward = 20;
			thisBounty._totalToKill = 1;
		}

		if(id == 14)
		{
			// Ids 14 to 16 target the same enemies as ids 6 to 8, but with higher kill counts and
			// no coin reward.
			thisBounty._enemyToKillName = "Flame Armor";
			thisBounty._reward = 0;
			thisBounty._totalToKill = 5;
			thisBounty._mission = 4;
		}

		if(id == 15)
		{
			thisBounty._enemyToKillName = "Phase Armor";
			thisBounty._reward = 0;
			thisBounty._totalToKill = 5;
			thisBounty._mission = 4;
		}

		if(id == 16)
		{
			thisBounty._enemyToKillName = "Dark Phase Armor";
			thisBounty._reward = 0;
			thisBounty._totalToKill = 2;
			thisBounty._mission = 4;
		}

		return thisBounty;
	}

	/// <summary>
	/// This call changes the passed Globals as well as returning text. Ids without a block change
	/// nothing and return string.Empty.
	/// </summary>
	public static string GetSpecialReward(int bountyId, Globals globals)
	{
		string specialReward = string.Empty;

		if(bountyId == 14)
		{
			globals.shopOptionsAvailable.Add("Rocket Launcher");
			specialReward = "Rocket Launcher added to the shop!";
		}

		if(bountyId == 15)
		{
			globals.shopOptionsAvailable.Add("Gatling Gun");
			// Id 15 unlocks two shop entries at once, and its message names both of them.
			globals.shopOptionsAvailable.Add("Corrosive Shot");
			specialReward = "Gatling Gun and Corrosive Shot added to the shop!";
		}

		if(bountyId == 16)
		{
			globals.shopOptionsAvailable.Add("Nanogenes");
			globals.shopOptionsAvailable.Add("Adrenaline Boost");
			specialReward = "Nanogenes and Adrenaline Boost added to the shop!";
		}

		return specialReward;
	}
}
