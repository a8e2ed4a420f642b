// Stand-in for NGUI's UILabel: a line of text on the user interface.
public class UILabel : UIWidget
{
	public string text = "";
	public bool supportEncoding = true;
	public bool password;
	public bool showLastPasswordChar;
	public UIFont font;
	public int lineWidth;
	public bool multiLine = true;
}
