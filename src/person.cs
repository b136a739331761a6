using UnityEngine;

/// <summary>
/// The driver: the turn asked for, the distance to the car and the body pose.
/// </summary>
public class person : MonoBehaviour
{
	public static person instant;

	public string state;

	public float CarDist;

	public float Body_moved;

	public ParticleSystem particle;

	private void Awake()
	{
		person.instant = this;
	}

	public void PlayParticle()
	{
		this.particle.Play();
	}
}
