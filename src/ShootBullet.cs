using UnityEngine;

public class ShootBullet : MonoBehaviour
{
	public static ShootBullet instance;

	public GameObject bullet;

	private void Awake()
	{
		ShootBullet.instance = this;
	}

	/// <summary>
	/// Fires one bullet from the gun's place.
	/// </summary>
	public void shootBullet()
	{
		UnityEngine.Object.Instantiate<GameObject>(this.bullet, base.transform.position, base.transform.rotation);
	}
}
