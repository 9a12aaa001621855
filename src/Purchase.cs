/*
 * Asks the store for each product and, only on success, grants the skips or the no-ads flag in
 * GameData, calling the manager's SkipQtyUpdate after skips.
 */
using UnityEngine;

public class Purchase : MonoBehaviour
{
	public Manager manager;

	public void Buy1Skip()
	{
		BuySkip("skip1", 1);
	}

	public void Buy3Skip()
	{
		BuySkip("skip3", 3);
	}

	public void Buy10Skip()
	{
		BuySkip("skip10", 10);
	}

	public void BuyRemoveAds()
	{
		if(Store.Buy("removeads"))
		{
			GameObject.Find("GameData").GetComponent<GameData>().SetNoAds();
		}
	}

	private void BuySkip(string product, int qty)
	{
		if(Store.Buy(product))
		{
			GameObject.Find("GameData").GetComponent<GameData>().AddSkipQty(qty);
			manager.SkipQtyUpdate();
		}
	}
}
