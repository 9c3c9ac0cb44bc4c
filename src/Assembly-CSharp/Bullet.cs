/*
 * Moves a pooled player projectile along its local up axis every frame and handles what it hits in
 * its 2D trigger callback. Each of the four tag branches ends the same way: it resets power to
 * powerStart and despawns the bullet into the pool, so a reused bullet starts again at its base
 * damage. The tags are read through EncryptManager decode calls. Enemy and boss hits pass power to
 * their updateHP, and hits on enemy bullets call HPBulletEnemy. A target that survives gets a
 * pooled hit effect, and EffectManager.StartHide later returns that effect to the pool.
 */
using ZalveLor.Encrypt;
using PathologicalGames;
using TCore;
using UnityEngine;

public class Bullet : MonoBehaviour
{
	public string nameEffect;
	public float speedBullet;
	public float power;
	public float powerStart;
	public Transform posEffect;
	private float posEffectX_Cache;
	private float posEffectY_Cache;
	private Transform trans_Cache;
	/// <summary>
	/// Caches posEffect's local x and y once. Enemy and boss hits add them to the bullet's own
	/// local position to place the hit effect.
	/// </summary>
	private void Awake()
	{
		this.posEffectX_Cache = this.posEffect.localPosition.x;
		this.posEffectY_Cache = this.posEffect.localPosition.y;
		this.trans_Cache = base.gameObject.transform;
	}
	private void Start()
	{
	}
	private void Update()
	{
		// Translate works in local space by default, so the bullet moves along its current
		// rotation at speedBullet units per second. In this class only a trigger hit despawns it.
		this.trans_Cache.Translate(Vector3.up * this.speedBullet * Time.deltaTime);
	}
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.tag == EncryptManager.getInstance().decode("GA4aMAoV"))
		{
			this.power = this.powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		}
		if (collider.tag == EncryptManager.getInstance().decode("ChQFCAARIAsABRg="))
		{
			BulletEnemy bulletEnemy = collider.GetComponent<BulletEnemy>();
			bulletEnemy.HPBulletEnemy();
			SoundManager.SoundBullet_Enemy();
			if (bulletEnemy.hpBullet > 0f)
			{
				Transform hitEffect = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROjEXAQYMFicQCQkAHD4tIjozBAsC"), Vector3.zero, Quaternion.identity);
				// Shrinks the pooled effect by 1.5, so a scale of 1.5 becomes 1. EffectManager
				// restores its cached scale when it hides, so the shrink does not pile up across
				// reuses.
				hitEffect.localScale = new Vector3(hitEffect.localScale.x / 1.5f, hitEffect.localScale.y / 1.5f, 1f);
				// Puts the effect on the struck bullet, 0.11 below its centre, at z 10.
				hitEffect.localPosition = new Vector3(bulletEnemy.trans_cache.localPosition.x, bulletEnemy.trans_cache.localPosition.y - 0.11f, 10f);
				hitEffect.gameObject.GetComponent<EffectManager>().StartHide();
			}
			this.power = this.powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		}
		// Enemy and boss hits are skipped once the level is finished, so the bullet passes through
		// them instead of despawning.
		if (collider.tag == EncryptManager.getInstance().decode("DQ8MCRw=") && !MainScene.Instance.isFinishLevel)
		{
			SoundManager.SoundBullet_Enemy();
			EnemyController enemy = collider.GetComponent<EnemyController>();
			enemy.updateHP(this.power);
			if (enemy.hp > 0f)
			{
				Transform hitEffect = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROjEXAQYMFicQCQkAHD4tIjozBAsC"), Vector3.zero, Quaternion.identity);
				hitEffect.localPosition = new Vector3(this.trans_Cache.localPosition.x + this.posEffectX_Cache, this.trans_Cache.localPosition.y + this.posEffectY_Cache, 10f);
				hitEffect.gameObject.GetComponent<EffectManager>().StartHide();
			}
			this.power = this.powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		}
		if (collider.tag == EncryptManager.getInstance().decode("Cg4aFw==") && !MainScene.Instance.isFinishLevel)
		{
			SoundManager.SoundBullet_Enemy();
			BossController boss = collider.GetComponent<BossController>();
			boss.updateHP(this.power);
			if (boss.hp > 0f)
			{
				Transform hitEffect = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROjEXAQYMFicQCQkAHD4tIjozBAsC"), Vector3.zero, Quaternion.identity);
				hitEffect.localPosition = new Vector3(this.trans_Cache.localPosition.x + this.posEffectX_Cache, this.trans_Cache.localPosition.y + this.posEffectY_Cache, 10f);
				hitEffect.gameObject.GetComponent<EffectManager>().StartHide();
			}
			this.power = this.powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		}
	}
}
