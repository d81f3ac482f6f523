// Stands in for NGUI's UISprite: a widget showing a named sprite of an atlas.
public class UISprite : UIWidget
{
	protected string mSpriteName = "";

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
