// Stand-in for the NGUI UI package (NGUI 3.x): UISprite, a widget showing one sprite of an atlas.
// (NGUI's UIBasicSprite level is folded into UIWidget.)
public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}
