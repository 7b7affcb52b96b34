// The popup example: a caller of the WelbeVel popup library (PopupHandler.Show), run frame by frame
// through the Player's C# API. It queues two popups, presses the first one's YES, then Escape on the
// second, and prints what the callbacks receive. Written for this project; not the studio's code.
using System;
using UnityEngine;
using WelbeVel.UI.Api;
using WelbeVel.UI.Impl;

public static class Example
{
	public static void Main()
	{
		Player player = new Player(Console.Out);
		Action<PopupButtonType, PopupResultType> print = (button, result) => Console.WriteLine("callback: " + button + " / " + result);
		PopupHandler.Show(new PopupBuilder("Save").Add(new PopupLabelData(PopupLabelType.Title, "Save the cake?"))
			.Add(PopupButtonData.DefaultYesButton(() => Console.WriteLine("YES pressed"))).Add(PopupButtonData.DefaultNoButton(null)), print);
		PopupHandler.Show(new PopupBuilder("Done").Add(new PopupLabelData(PopupLabelType.Title, "Well done!"))
			.Add(new PopupImageData(PopupImageType.Body, null, Color.yellow)).Add(PopupButtonData.DefaultOkButton(null)), print);
		player.Run("wait 0.1\nshow Popup(Clone)\nshow YES\nclick YES\nwait 0.1\nshow OK\nkey Escape\nshow Popup(Clone)");
	}
}
