/*
 * Checks that a group holding two click objectives completes, and its completion handler hides
 * Done, only once both are clicked while enabled.
 */
using Xunit;

public class Part002Tests : Scene
{
	[Fact]
	public void U1_ObjectivesGroup_completes_when_both_ClickObjectives_are_clicked()
	{
		Run("new A ClickObjective\nnew B ClickObjective\nnew G ObjectivesGroup\nnew Done\nset G._objectives @A,@B\ncall G.Initialize\non G.OnComplete Done.SetActive false");
		// B is clicked while disabled, so the asserts below expect that click not to count.
		Run("click A\nset B.enabled false\nclick B");
		Assert.False(Get<bool>("B.IsComplete"));
		Assert.False(Get<bool>("G.IsComplete"));
		Assert.True(Get<bool>("Done.activeSelf"));
		Run("set B.enabled true\nclick B");
		Assert.True(Get<bool>("G.IsComplete"));
		Assert.False(Get<bool>("Done.activeSelf"));
	}
}
