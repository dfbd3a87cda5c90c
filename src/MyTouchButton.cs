/*
 * Counts a Touch collider entering and then leaving this button as a tap when the pointer barely
 * moved, and shows this button's sprite on a big icon.
 */
using UnityEngine;
using Soomla.Zombie;
public class MyTouchButton : MonoBehaviour {

	Vector3 touchPos ;
	public BigIcon bIcon;

	public bool isWeapon = true;

	// Use this for initialization
	void Start () {

		// With no icon assigned, isWeapon picks which icon to look up by name.
		if(bIcon == null)
		{
			if( isWeapon )
				bIcon = GameObject.Find("BigIconWeapon").GetComponent<Soomla.Zombie.BigIcon>();
			else
			{
				bIcon = GameObject.Find("BigIconChar").GetComponent<Soomla.Zombie.BigIcon>();
			}
		}
	}

	void OnTriggerEnter2D( Collider2D col )
	{
		if( col.tag == "Touch" )
		{
			touchPos = Input.mousePosition;
		}
	}

	void OnTriggerExit2D( Collider2D col )
	{
		if( col.tag == "Touch" )
		{
			//no move
			if(Mathf.Abs(touchPos.x - Input.mousePosition.x)	< 2  )
			{
				// Moving under 2 pixels on both axes counts as a tap; a larger drag is ignored.
				if(Mathf.Abs(touchPos.y - Input.mousePosition.y)	< 2  )
				{
					print ("tap found");
					bIcon.ChangeSprite( GetComponent<UISprite>().spriteName , gameObject);
				}		
			}
		}
	}
}
