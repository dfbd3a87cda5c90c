/*
 * Runs a repeating train pass. StartTrain enables one or two cars, resets the position and picks a
 * speed. It then waits randRange to randRange+5 seconds before MoveTrain. MoveTrain starts motion
 * one second later and ends the pass after interval seconds, which restarts the cycle. Update
 * moves the train and shakes the camera while it is within 60 units.
 */
using UnityEngine;

public class Train : MonoBehaviour {

	public float randRange;
	public float interval;
	
	private float speed;
	
	public GameObject[] trains;
	
	private Vector3 initPos;
	private bool stopTrain = true;
	private CameraShake cShake;
	void Start () {
		
		initPos = transform.position;
		cShake = Camera.main.GetComponent<CameraShake>();
		StartTrain();
	}
	
	private void StartTrain()
	{
		for(int i = 0; i < trains.Length; i++)
		{
			trains[i].SetActive(false);
		}
		
		// The int overload excludes 3, giving 1 or 2 cars, so trains needs at least two entries.
		int rand = Random.Range(1, 3);
		
		for(int i = 0; i < rand; i++)
		{
			trains[i].SetActive(true);
		}
		
		transform.position = initPos;
		
		speed = Random.Range(3f, 4f);
		
		float waitTime = Random.Range(randRange, randRange+5);
		Invoke("MoveTrain", waitTime);
	}
	
	private void MoveTrain() {
		Invoke("RunTrain", 1.0f);
		// Both delays count from MoveTrain, so with interval 10 the train moves for about 9
		// seconds.
		Invoke("EndTrain", interval);
	}
	
	
	void Update () {
		// Speed is added per frame, not scaled by frame time.
		float pos = gameObject.transform.position.x + speed;
		
		if(!stopTrain) {
		float shakeDistance = Mathf.Abs(cShake.transform.position.x - transform.position.x);
		
			if(shakeDistance < 60.0f)
			{
				// Skips starting a new shake while one is still running.
				if(!CameraShake.shaking)
				{
				cShake.Shake(0.05f, 0.002f);
				}
			}
			else
			{
				cShake.shake_intensity = 0f;
			}
			gameObject.transform.position = new Vector3(pos, gameObject.transform.position.y, gameObject.transform.position.z);
		}
	}
	
	private void RunTrain() {
		stopTrain = false;
	}
	
	private void EndTrain(){
		stopTrain = true;
		StartTrain();
	}
}
