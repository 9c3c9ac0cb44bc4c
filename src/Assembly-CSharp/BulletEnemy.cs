/*
 * Moves a pooled enemy bullet down each frame and despawns it on contact with a tagged collider or
 * once its hit points run out. Both paths decrement MainScene's shown-bullet count and reset hp
 * and scale so the pooled instance is reused fresh.
 */
using ZalveLor.Encrypt;
using PathologicalGames;
using UnityEngine;

public class BulletEnemy : MonoBehaviour
{
	public float speedBulletEnemy;
	public float hpBullet;
	public float hpStart;
	public float power;
	public Transform trans_cache;
	private void Awake()
	{
		this.trans_cache = base.gameObject.transform;
	}
	private void Start()
	{
	}
	private void Update()
	{
		// Translate defaults to local space, so down follows the bullet's rotation.
		this.trans_cache.Translate(Vector3.down * this.speedBulletEnemy * Time.deltaTime);
	}
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.tag == EncryptManager.getInstance().decode("GA4aJgoREQoI"))
		{
			MainScene.Instance.numEnemyBulletShow--;
			this.hpBullet = this.hpStart;
			this.trans_cache.localScale = Vector3.one;
			PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		}
	}
	public void HPBulletEnemy()
	{
		// Each call removes one point, so with hpStart 3 the third call despawns.
		this.hpBullet -= 1f;
		if (this.hpBullet <= 0f)
		{
			MainScene.Instance.numEnemyBulletShow--;
			this.hpBullet = this.hpStart;
			this.trans_cache.localScale = Vector3.one;
			PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		}
	}
}
