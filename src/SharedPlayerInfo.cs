using System.Collections.Generic;

/// <summary>
/// Items, Credits, Bounties, Battles Survived, etc.
/// </summary>
public class SharedPlayerInfo {
	public List<Item> _items = new List<Item>();
	public Credits _credits = new Credits();
	public List<Bounty> _bounties = new List<Bounty>();
	
	// This function might not be best in this file, but I want to cache all
	// variables possible. Looking at _bounties and seeing if the enemy was found
	// even though a coroutine asked for every outcome is a bad idea.
	public void AddEnemyKillToBounties(EnemyInBattle e, Globals globals, 
		out int numberKilled, out int totalToKill, out string bountyAwarded)
	{
		// The outputs stay zero and empty when no open bounty matches this enemy.
		numberKilled = 0;
		totalToKill = 0;
		bountyAwarded = string.Empty;
		// Every open bounty on the same enemy name advances, and the outputs report the last one
		// that matched.
		for (int i = 0; i < _bounties.Count; i++) {
			if (e._name == _bounties [i]._enemyToKillName && ! _bounties[i]._isComplete) {
				_bounties[i]._numKilled++;
				numberKilled = _bounties [i]._numKilled;
				totalToKill = _bounties [i]._totalToKill;
				
				if (! _bounties[i]._isComplete && 
					_bounties [i]._numKilled >= _bounties [i]._totalToKill) {
					_bounties[i]._isComplete = true;
					
					// A positive reward pays credits. Zero or less defers to the special reward by
					// _id.
					if (_bounties[i]._reward > 0) {
						_credits._amount += _bounties[i]._reward;
						bountyAwarded = _bounties[i]._reward.ToString() + " credits!";
					} else {
						bountyAwarded = BountyFactory.GetSpecialReward(_bounties[i]._id, globals);
					}
				}
			}
		}
	}
}
