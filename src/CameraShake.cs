/*
 * Shakes the camera by jittering its local position and rotation inside a parent object. Awake
 * creates a parent named ParentCamera, copies the CameraFollow bounds onto a new CameraFollow
 * there, and removes the original, so following moves the parent while the shake offsets the
 * child. Shake records the rest pose when no shake is running and raises the strength. Update
 * applies random offsets, subtracts the decay each frame, and restores the rest pose once the
 * strength reaches zero.
 */
using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour {
	private Vector3 originPosition;
	private Quaternion originRotation;
	public float decay;
	public float intensity;
	private float shake_decay;
	public float shake_intensity = 0.0f;
	/// <summary>
	/// This flag is static, so all instances share it.
	/// </summary>
	public static bool shaking = false;

	private Transform _transform = null;
	private GameObject parent;
	private float zIndex;
	
	void Awake(){
		zIndex = transform.position.z;
		transform.parent = new GameObject().transform;
		transform.parent.name = "ParentCamera";
		CameraFollow camFollow = transform.parent.gameObject.AddComponent("CameraFollow") as CameraFollow;
		CameraFollow cur = gameObject.GetComponent<CameraFollow>();
		camFollow.maxXAndY = cur.maxXAndY;
		camFollow.minXAndY = cur.minXAndY;
		Destroy(GetComponent<CameraFollow>());
	}
	
	// Use this for initialization
	void Start () {

	}
	
	void OnEnable(){
		_transform = transform;
	}

	void Update () {
		if (shaking) {
			if(shake_intensity > 0){
				_transform.localPosition = originPosition + Random.insideUnitSphere * shake_intensity;
				_transform.localRotation = new Quaternion(
					originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f,
					originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
					originRotation.z,
					originRotation.w);
				// With the defaults of 0.05 strength and 0.002 decay, a single shake lasts about
				// 25 frames.
				shake_intensity -= shake_decay;
			}else{
				shaking = false;
				_transform.localPosition = originPosition;
				_transform.localRotation = originRotation;
				shake_intensity = 0;
				shake_decay = 0;
			}
			Quaternion temp = transform.localRotation;
			temp.y = 0;
			transform.localRotation = temp;
		}
	}

	IEnumerator StartCameraShake(){
		float elapsed = 0.0f;
		float duration = 0.5f;
		float magnitude = 0.2f;

		while (elapsed < duration) {
			
			Vector3 originalCamPos = Camera.main.transform.position;
			
			elapsed += Time.deltaTime;
			
			float percentComplete = elapsed / duration;
			// The damper stays at 1 for the first 75% of the duration, then falls linearly to 0;
			// at 0.875 of the way through it is 0.5.
			float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);
			
			// map value to [-1, 1]
			float x = Random.value * 2.0f - 1.0f;
			float y = Random.value * 2.0f - 1.0f;
			x *= magnitude * damper;
			y *= magnitude * damper;
			
			Camera.main.transform.position = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);
			
			yield return null;
		}
	}
	
	
	public void Shake(float intens = 0.05f, float dec = 0.002f){
		if (!shaking) {
			// The rest pose is captured only when no shake is running, so overlapping calls never
			// take a displaced pose as the origin.
			originPosition = _transform.localPosition;
			originRotation = _transform.localRotation;	
		}
		
		shaking = true;
		// Adding a third of the remaining strength stacks hits: Shake() during a shake at 0.03
		// gives 0.05 + 0.01 = 0.06.
		shake_intensity = intens + shake_intensity/3;
		shake_decay = dec + shake_decay/3;
	}
}
