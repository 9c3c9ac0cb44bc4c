/*
 * Changes the attached UISprite's sprite name on timers, using coroutines started by names read
 * through EncryptManager. One coroutine waits timeDelay seconds and then starts another, which
 * swaps the name every 17 seconds for as long as it runs.
 */
using ZalveLor.Encrypt;
using System.Collections;
using UnityEngine;

public class ChangeSpriteBreak : MonoBehaviour
{
	public float timeDelay;
	public UISprite spriteCache;
	private void Awake()
	{
		// Overwrites any inspector value with the UISprite on this same object.
		this.spriteCache = base.gameObject.GetComponent<UISprite>();
	}
	private void Start()
	{
		base.StartCoroutine(EncryptManager.getInstance().decode("KwkICgIAMQwIDSUMCAQc"));
	}
	private IEnumerator ChangeTimeDelay()
	{
		yield return new WaitForSeconds(this.timeDelay);
		base.StartCoroutine(EncryptManager.getInstance().decode("KwkICgIAJwAEAw=="));
	}
	private IEnumerator ChangeBeak()
	{
		// Cycles through four names: first to second, second to third, third to fourth, and fourth
		// back to second. The first name is therefore shown only once, and a name outside the four
		// is left unchanged.
		while (true)
		{
			yield return new WaitForSeconds(17f);
			if (this.spriteCache.spriteName == EncryptManager.getInstance().decode("CgQIDzpU"))
			{
				this.spriteCache.spriteName = EncryptManager.getInstance().decode("CgQIDzpX");
			}
			else if (this.spriteCache.spriteName == EncryptManager.getInstance().decode("CgQIDzpX"))
			{
				this.spriteCache.spriteName = EncryptManager.getInstance().decode("CgQIDzpW");
			}
			else if (this.spriteCache.spriteName == EncryptManager.getInstance().decode("CgQIDzpW"))
			{
				this.spriteCache.spriteName = EncryptManager.getInstance().decode("CgQIDzpR");
			}
			else if (this.spriteCache.spriteName == EncryptManager.getInstance().decode("CgQIDzpR"))
			{
				this.spriteCache.spriteName = EncryptManager.getInstance().decode("CgQIDzpX");
			}
		}
	}
}
