/*
 * Moves a pickup downward every frame and plays a sound when it starts. SetItemToPlayer applies
 * the pickup's effect through CacheGame and then hides it. Touching a collider with a particular
 * tag also hides it, without applying the effect.
 */
using UnityEngine;

public class ItemInEnemyManager : MonoBehaviour
{
	public string item_name;
	public float speedItem;
	public TypeItem typeItem;
	/// <summary>
	/// Cached in Awake so that Update does not read the transform property every frame.
	/// </summary>
	Transform tran_Cache;
	void Awake()
	{
		tran_Cache = transform;
	}

	void Start()
	{
        TCore.SoundManager.SoundItemShow();
    }

	void Update()
	{
		// Scaling by deltaTime makes speedItem a rate in units per second, so the fall speed does
		// not depend on frame rate.
		tran_Cache.Translate (Vector3.down * speedItem * Time.deltaTime);
	}

	public void SetItemToPlayer()
	{
        // Item types not matched below apply no effect, but the item is still hidden.
        if (typeItem == TypeItem.bullet2) {
			CacheGame.SetTypeBullet (2);
		} else if (typeItem == TypeItem.bullet3) {
			CacheGame.SetTypeBullet (3);
		} else if (typeItem == TypeItem.bullet4) {
			CacheGame.SetTypeBullet (4);
		} else if (typeItem == TypeItem.bullet5) {
			CacheGame.SetTypeBullet (5);
		} else if (typeItem == TypeItem.bullet6) {
			CacheGame.SetTypeBullet (6);
		} else if (typeItem == TypeItem.bullet7) {
			CacheGame.SetTypeBullet (7);
		} else if (typeItem == TypeItem.bullet8) {
			CacheGame.SetTypeBullet (8);
		} else if (typeItem == TypeItem.bullet9) {
			CacheGame.SetTypeBullet (9);
		} else if (typeItem == TypeItem.bullet10) {
			CacheGame.SetTypeBullet (10);
		} else if (typeItem == TypeItem.twoBullet) {
			CacheGame.SetNumberBulletShoot (2);
		} else if (typeItem == TypeItem.threeBullet) {
			CacheGame.SetNumberBulletShoot (3);
		}
		else if (typeItem == TypeItem.shield) {
			CacheGame.SetShield(1);
		}

		gameObject.SetActive (false);
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		// The decoded tag is compared on every trigger.
		if (collider.tag == EncryptManager.getInstance().decode("GA4aJgoREQoI")) {
			gameObject.SetActive (false);
		}
	}
}
