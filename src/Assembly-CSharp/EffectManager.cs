/*
 * Controls how long a spawned effect lives. NORMAL effects destroy themselves timeDestroy seconds
 * after Start. StartHide waits the same time, despawns the effect into the pool and then restores
 * the scale cached in Awake, undoing any scaling a spawner applied.
 */
using ZalveLor.Encrypt;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : MonoBehaviour
{
	public TypeEffect typeEffect;
	public float timeDestroy;
	private Vector3 localScale_cache;
	private Transform transform_cache;
	private void Awake()
	{
		this.transform_cache = base.transform;
		// Captured once, so the scale restored on hide is the scale the object had when it first
		// woke.
		this.localScale_cache = this.transform_cache.localScale;
	}
	private void Start()
	{
		if (this.typeEffect == TypeEffect.NORMAL)
		{
			base.StartCoroutine(EncryptManager.getInstance().decode("LAQaEBcKHCADDgQKEA=="));
		}
	}
	private IEnumerator DestroyEffect()
	{
		yield return new WaitForSeconds(this.timeDestroy);
		UnityEngine.Object.Destroy(base.gameObject);
	}
	public void StartHide()
	{
		base.StartCoroutine(EncryptManager.getInstance().decode("IAgNASADAwAGHA=="));
	}
	private IEnumerator HideEffect()
	{
		yield return new WaitForSeconds(this.timeDestroy);
		PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Despawn(base.gameObject.transform);
		this.transform_cache.localScale = this.localScale_cache;
	}
}
