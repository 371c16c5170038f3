using UnityEngine;

/// <summary>
/// An attribute: each point costs one stat point and a mineral price that grows with the amount.
/// </summary>
public class Stat
{
	private int mAmount;

	public Stat ()
	{
		mAmount = 0;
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
		// Compounds Item.mScale once per point owned, with no generation factor.
		for (int i = 0; i < mAmount; i++) {
			scaleComposion *= Item.mScale;
		}
		return 100 * scaleComposion;
	}

	public bool add ()
	{
		// Needs one stat point and the whole price; the spend is also added to consumedScore.
		if (CsGameMgr.statPoint >= 1 && CsGameMgr.score >= getPrice ()) {
			CsGameMgr.statPoint--;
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
