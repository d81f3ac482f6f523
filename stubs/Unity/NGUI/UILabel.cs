// Stands in for NGUI's UILabel: a widget showing text (colour markup such as "[rrggbb]…[-]" stays in the text).
public class UILabel : UIWidget
{
	protected string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = string.IsNullOrEmpty(value) ? "" : value; }
	}
}
