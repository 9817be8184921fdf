/*
 * Component whose Start and public Add methods both have empty bodies, so they do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AddThisToPrevButton : MonoBehaviour
{
		void Start()
		{

		}
	
		public void Add()
		{
		}
}
