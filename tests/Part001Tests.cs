using UnityEngine;
using Xunit;

public class Part001Tests : Scene
{
	[Fact]
	public void P1_Mainmenu_enables_play_after_two_seconds()
	{
		Run("scene Mainmenu\nset Mainmenu.play.alpha 0\nset Mainmenu.play.interactable false\nwait 0.1");
		Assert.InRange(Get<Vector3>("Mainmenu.obj1.localScale").x, 0.01f, 0.5f);
		Run("wait 1.8");
		Assert.False(Get<bool>("Mainmenu.play.interactable"));
		Run("wait 0.2");
		Assert.True(Get<bool>("Mainmenu.play.interactable"));
		Assert.Equal(1f, Get<Vector3>("Mainmenu.obj1.localScale").x, 3);
		Assert.NotEqual(0f, Get<Vector3>("Mainmenu.circle.localEulerAngles").z);
	}

	[Fact]
	public void P3_B1_ChangePlate_shows_plate_and_setBun_loads_B2()
	{
		Run("scene B1\nset B1.next.interactable false\ncall B1.ChangePlate 3");
		Assert.Equal("plateSprite3", Get<Sprite>("B1.Plate.sprite").name);
		Assert.True(Get<bool>("B1.next.interactable"));
		Assert.Same(Get<Sprite>("B1.plateSprite[3]"), cook.plate[0]);
		Assert.Contains("scene: B2 loaded", Run("call B1.setBun"));
		Assert.Equal("B2", Application.loadedLevelName);
	}
}
