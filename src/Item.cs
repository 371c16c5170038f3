/*
 * Tracks one purchasable item. Its price grows by mScale per owned unit and by generation, and its
 * production grows with generation. buy pays the current price out of CsGameMgr.score.
 */
using UnityEngine;

public class Item
{
	static public float mScale = 1.10f;
	private float mPrice;
	private int mAmount;
	private float mProduction;
	
	public Item (float price, float production)
	{
		mPrice = price;
		mAmount = 0;
		mProduction = production;
	}
	
	public int getAmount ()
	{
		return mAmount;
	}

	public void setAmount (int amount)
	{
		mAmount = amount;
	}
	
	public float getPrice ()
	{
		float scaleComposion = 1.00f;
		for (int i = 0; i < mAmount; i++) {
			scaleComposion *= mScale;
		}
		
		// E.g. base price 10, 3 owned, generation 1: 10 × 1.1³ × 3 = 39.93.
		return mPrice * scaleComposion * (CsGameMgr.generation * 2 + 1);
	}
	
	public float getProduction ()
	{	
		return mProduction * (CsGameMgr.generation * 1.75f + 1);
	}
	
	public bool buy ()
	{
		if (CsGameMgr.score >= getPrice ()) {
			CsGameMgr.score -= getPrice ();
			CsGameMgr.consumedScore += getPrice ();
			increase ();
			return true;
		}
		return false;
	}
	
	public void increase ()
	{
		mAmount++;
	}
}
