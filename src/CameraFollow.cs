/*
 * Moves the camera toward the object named Player, found in Start, on each axis only while the gap
 * on that axis exceeds its margin. Each frame it covers a fraction smooth * deltaTime of the gap,
 * then clamps the result to the min and max box.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Vector2 maxXAndY;
	public Vector2 minXAndY;
	public Transform player;
	public float xMargin = 1f;
	public float yMargin = 1f;
	public float xSmooth = 8f;
	public float ySmooth = 8f;
	
	void Awake ()
	{
		
	}

	void Start(){
		Gradient gradient;

		gradient = new Gradient();

		GradientColorKey[] gck1 = new GradientColorKey[2];
		gck1[0].color = Color.blue;
		gck1[1].color = Color.red;

		GradientAlphaKey[] gak1 = new GradientAlphaKey[2];
		gak1[0].alpha = 1.0F;
		gak1[1].alpha = 1.0F;

		gradient.SetKeys(gck1, gak1);
		
		player = GameObject.Find("Player").transform;
	}

	bool CheckXMargin ()
	{
		return Mathf.Abs (transform.position.x - player.position.x) > xMargin;
	}

	bool CheckYMargin ()
	{
		return Mathf.Abs (transform.position.y - player.position.y) > yMargin;
	}

	void Update ()
	{
		TrackPlayer ();
	}


	void TrackPlayer ()
	{
		float targetX = transform.position.x;
		float targetY = transform.position.y;
		
		if (CheckXMargin ())
			targetX = Mathf.Lerp (transform.position.x, player.position.x, xSmooth * Time.deltaTime);
		if (CheckYMargin ())
			targetY = Mathf.Lerp (transform.position.y, player.position.y, ySmooth * Time.deltaTime);
		
		targetX = Mathf.Clamp (targetX, minXAndY.x, maxXAndY.x);
		targetY = Mathf.Clamp (targetY, minXAndY.y, maxXAndY.y);
		
		transform.position = new Vector3 (targetX, targetY, transform.position.z);
	}
}
