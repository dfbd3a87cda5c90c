using UnityEngine;

/// <summary>
/// The zombie AI that Boss was made from: Boss's behaviour, with its animated boss object named
/// zombie as Health and ChildCol read it.
/// </summary>
public class ZombieBehave : Boss
{
	public GameObject zombie {
		get { return boss; }
	}
}
