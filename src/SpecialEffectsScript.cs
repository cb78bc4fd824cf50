/*
 * Keeps a static Instance that points at the most recently awakened copy, and spawns copies of a
 * particle prefab at given positions, each destroyed after its start lifetime.
 */
using UnityEngine;

public class SpecialEffectsScript : MonoBehaviour
{
    //
    public static SpecialEffectsScript Instance;
    //
    public ParticleSystem fireEffect;

    // Use this for initialization
    void Awake ()
    {
        if (Instance != null)
            Debug.LogError("Multiple instances of SpecialEffectsHelper!");
        Instance = this;
        //
        fireEffect.GetComponent<Renderer>().sortingLayerName = "Galaxy";
        fireEffect.GetComponent<Renderer>().sortingOrder = -50;
    }
    //
    public void Explosion(Vector3 position)
    {
        instantiate(fireEffect, position);
    }
    //
    private ParticleSystem instantiate(ParticleSystem prefab, Vector3 position)
    {
        ParticleSystem newParticleSystem = Instantiate(prefab, position, Quaternion.identity) as ParticleSystem;
        // Removes the spawned object after startLifetime seconds.
        Destroy(newParticleSystem.gameObject, newParticleSystem.startLifetime);
        return newParticleSystem;
    }
}
