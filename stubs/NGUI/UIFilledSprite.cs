// Stand-in for NGUI's UIFilledSprite: a sprite drawn filled from 0 to 1.
public class UIFilledSprite : UIWidget
{
	public float fillAmount = 1;
}
