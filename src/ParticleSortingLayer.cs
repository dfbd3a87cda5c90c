using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        particleSystem.renderer.sortingLayerName = "Foreground";

        // Every child must carry a ParticleSystem, or this line throws.
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).particleSystem.renderer.sortingLayerName = "Foreground";

        // Removes the whole effect 15 seconds after start.
        Destroy(gameObject, 15);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
