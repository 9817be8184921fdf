using UnityEngine;

public class IsSelected : MonoBehaviour
{
	public bool isSelected = false;

	/// <summary>
	/// When the component is clicked, it clears the 'selected' status from other components
	/// of this type and sets itself to selected.
	/// </summary>
	void OnClick()
	{
		// An untagged object skips clearing and only flags itself.
		if(!string.IsNullOrEmpty(this.tag))
		{
			var objectsWithSameTag = GameObject.FindGameObjectsWithTag(tag);

			// remove any objects marked selected with the same tag
			foreach(var obj in objectsWithSameTag)
			{
				// Objects with the same tag but without this component are skipped.
				var temp = obj.GetComponent<IsSelected>();
				if(temp != null)
					temp.isSelected = false;
			}
		}

		// flag this component
		GetComponent<IsSelected>().isSelected = true;
	}
}
