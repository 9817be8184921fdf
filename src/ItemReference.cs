/// <summary>
/// Holds the Item that a menu row or button acts on.
/// </summary>
public class ItemReference : UnityEngine.MonoBehaviour
{
	public Item item;
}
