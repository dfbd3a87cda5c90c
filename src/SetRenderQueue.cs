/*
 * Gives the object's renderer, or its particle system's renderer, its own copy of the material at
 * renderQueue, leaving the shared material alone, and destroys the copy with the object.
 */
using UnityEngine;

public class SetRenderQueue : MonoBehaviour {

	private Material mMat;
	public int renderQueue = 3000;
	
	void Start () 
	{
		Renderer myRenderer = this.renderer;
		if (myRenderer == null)
		{
			ParticleSystem tParticleSystem = GetComponent<ParticleSystem>();
			if (tParticleSystem != null)
				myRenderer = tParticleSystem.renderer;
		}
		
		if (myRenderer != null)
		{
			mMat = new Material(myRenderer.sharedMaterial);		
			mMat.renderQueue = renderQueue;
			myRenderer.material = mMat;
		}
	}
	
	void OnDestroy()
	{
		if (mMat != null)
			Destroy(mMat);
	}
}
