/*
 * Keeps progress in PlayerPrefs integer keys: the current level (default 1), per-level passed and
 * achievement flags, the skip count, the no-ads flag and sound, which is on unless the stored
 * value is other than 1; the object survives scene loads.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public int GetLevel()
	{
		return PlayerPrefs.GetInt("level", 1);
	}

	public void SetLevel(int l)
	{
		PlayerPrefs.SetInt("level", l);
	}

	public void SetLevelPassed(int l)
	{
		PlayerPrefs.SetInt("passed" + l, 1);
	}

	public int GetSkipQty()
	{
		return PlayerPrefs.GetInt("skipQty", 0);
	}

	public void AddSkipQty(int qty)
	{
		PlayerPrefs.SetInt("skipQty", GetSkipQty() + qty);
	}

	public void SetNoAds()
	{
		PlayerPrefs.SetInt("noAds", 1);
	}

	public bool GetSound()
	{
		return PlayerPrefs.GetInt("sound", 1) == 1;
	}

	public void SetArchievement(int l)
	{
		PlayerPrefs.SetInt("archievement" + l, 1);
	}
}
