using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void buyingAToolPaysItsPriceOnlyWhenAffordable ()
	{
		Play.fresh ();
		CsGameMgr.score = 200;
		Assert.True (CsGameMgr.pickaxe.buy ());
		Assert.Equal (80, CsGameMgr.score, 3);
		Assert.Equal (120, CsGameMgr.consumedScore, 3);
		Assert.Equal (1, CsGameMgr.pickaxe.getAmount ());
		Assert.False (CsGameMgr.pickaxe.buy ());
		Assert.Equal (80, CsGameMgr.score, 3);
		Assert.Equal (1, CsGameMgr.pickaxe.getAmount ());
	}

	[Fact]
	public void anAttributePointNeedsAStatPointAndItsPrice ()
	{
		Play.fresh ();
		CsGameMgr.score = 1000;
		Assert.False (CsGameMgr.str.add ());
		Assert.Equal (1000, CsGameMgr.score, 3);
		CsGameMgr.statPoint = 1;
		Assert.True (CsGameMgr.str.add ());
		Assert.Equal (0, CsGameMgr.statPoint);
		Assert.Equal (900, CsGameMgr.score, 3);
		Assert.Equal (100, CsGameMgr.consumedScore, 3);
		Assert.Equal (1, CsGameMgr.str.getAmount ());
		CsGameMgr.statPoint = 1;
		CsGameMgr.score = 100;
		Assert.False (CsGameMgr.str.add ());
		Assert.Equal (1, CsGameMgr.statPoint);
		Assert.Equal (1, CsGameMgr.str.getAmount ());
	}
}
