using System.Linq;
using UnityEngine;
using Xunit;

public class CreditsTests
{
	[Fact]
	public void LettersSpawnWithGapsDriftAwayAndAClickReturnsToTheMenu()
	{
		Play.Scene(2);
		Play.Run("wait 2.5");
		Assert.True(Play.Get<Renderer>("FadeQuad").material.color.a <= 0);
		// Sorted by x, so neighbours in the array are neighbouring letters on screen.
		float[] x = Play.All<letter>().Select(l => l.transform.position.x).OrderBy(f => f).ToArray();
		// "we go": the space between e and g leaves a double gap.
		Assert.True(x.Length >= 5);
		Assert.Equal(2 * (x[1] - x[0]), x[2] - x[1], 2);
		Assert.Equal(x[1] - x[0], x[3] - x[2], 2);
		Assert.All(Play.All<letter>(), l => Assert.NotNull(l.GetComponent<SpriteRenderer>().sprite));
		Play.Run("wait 5");
		Assert.All(Play.All<letter>(), l => Assert.True(l.transform.position.x >= -6.1f));
		// A click anywhere ends the credits, and three seconds cover the return.
		Play.Run("click 0 0", "wait 3");
		Assert.NotNull(Play.Find("MenuCanvas"));
	}
}
