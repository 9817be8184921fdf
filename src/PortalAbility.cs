/// <summary>
/// Named ability record with an ally-targeting flag and the item it fires.
/// </summary>
public class PortalAbility{
	public string _name;
	public string _description;
	public bool _targetAllies;
	public Item _itemsFired;
}
