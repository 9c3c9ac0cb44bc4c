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
			BulletEnemy component = collider.GetComponent<BulletEnemy>();
			component.HPBulletEnemy();
			SoundManager.SoundBullet_Enemy();
			if (component.hpBullet > 0f)
			{
				Transform transform = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROjEXAQYMFicQCQkAHD4tIjozBAsC"), Vector3.zero, Quaternion.identity);
				transform.localScale = new Vector3(transform.localScale.x / 1.5f, transform.localScale.y / 1.5f, 1f);
				transform.localPosition = new Vector3(component.trans_cache.localPosition.x, component.trans_cache.localPosition.y - 0.11f, 10f);
				transform.gameObject.GetComponent<EffectManager>().StartHide();
			}
			this.power = this.powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		}
		if (collider.tag == EncryptManager.getInstance().decode("DQ8MCRw=") && !MainScene.Instance.isFinishLevel)
		{
			SoundManager.SoundBullet_Enemy();
			EnemyController component2 = collider.GetComponent<EnemyController>();
			component2.updateHP(this.power);
			if (component2.hp > 0f)
			{
				Transform transform2 = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROjEXAQYMFicQCQkAHD4tIjozBAsC"), Vector3.zero, Quaternion.identity);
				transform2.localPosition = new Vector3(this.trans_Cache.localPosition.x + this.posEffectX_Cache, this.trans_Cache.localPosition.y + this.posEffectY_Cache, 10f);
				transform2.gameObject.GetComponent<EffectManager>().StartHide();
			}
			this.power = this.powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		}
		if (collider.tag == EncryptManager.getInstance().decode("Cg4aFw==") && !MainScene.Instance.isFinishLevel)
		{
			SoundManager.SoundBullet_Enemy();
			BossController component3 = collider.GetComponent<BossController>();
			component3.updateHP(this.power);
			if (component3.hp > 0f)
			{
				Transform transform3 = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROjEXAQYMFicQCQkAHD4tIjozBAsC"), Vector3.zero, Quaternion.identity);
				transform3.localPosition = new Vector3(this.trans_Cache.localPosition.x + this.posEffectX_Cache, this.trans_Cache.localPosition.y + this.posEffectY_Cache, 10f);
				transform3.gameObject.GetComponent<EffectManager>().StartHide();
			}
			this.power = this.powerStart;
			PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		}
	}
}
