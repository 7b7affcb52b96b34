/// <summary>
/// Exposes NewFadeReaction's Show and Hide as FadeIn and FadeOut.
/// </summary>
public class Fade : NewFadeReaction
{
    public void FadeIn()
    {
        Show();
    }

    public void FadeOut()
    {
        Hide();
    }
}
