using UnityEngine;

/// <summary>
/// Simple example script of how a label's text can be modified.
/// </summary>

[AddComponentMenu("NGUI/UI/Input (Basic)")]
public class KeyboardInput : MonoBehaviour
{
	public static KeyboardInput current;

	public UILabel label;
	public string caratChar = "|";
	public Color activeColor = Color.white;
	public int maxChars = 0;
	public bool isPassword = false;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";

	TouchScreenKeyboard mKeyboard;
	string mText = string.Empty;
	string mDefaultText = string.Empty;
	Color mDefaultColor = Color.white;
	bool mDoInit = true;

	/// <summary>
	/// Input field's current text.
	/// </summary>

	public string text
	{
		get {
			// While selected, returns the raw typed text, without the caret or wrapping added to
			// the label.
			if (selected) return mText;
			return (label != null) ? label.text : string.Empty;
		}
		set {
			mText = value;

			if (label != null)
			{
				label.supportEncoding = false;
				label.text = selected ? value + caratChar : value;
                label.showLastPasswordChar = selected;
			}
		}
	}
	
	public bool selected
	{
		get {
			return UICamera.selectedObject == gameObject;
		}
		set {
			if (!value && UICamera.selectedObject == gameObject)
			{
				UICamera.selectedObject = null;
			}
			else if (value)
			{
				UICamera.selectedObject = gameObject;
			}
		}
	}

	/// <summary>
	/// Because text should be coming from elsewhere, but to make it nice and easy this script will
	/// handle all inits.
	/// </summary>

	protected void Init()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();

		if (label != null && mDoInit)
		{
			mDoInit = false;
			mDefaultText = label.text;
			mDefaultColor = label.color;
			label.supportEncoding = false;
		}
	}

	void Start() { Init(); }

	/// <summary>
	/// Main input function.
	/// </summary>

	void OnSelect (bool isSelected)
	{
		if (label != null && enabled && gameObject.active)
		{
			if (isSelected)
			{
				// Placeholder text is cleared on focus so typing does not append to it.
				mText = (label.text == mDefaultText) ? "" : label.text;
				label.color = activeColor;

				if (isPassword) label.password = true;

				if (Application.platform == RuntimePlatform.Android ||
					Application.platform == RuntimePlatform.IPhonePlayer)
				{
					// On mobile the system keyboard owns editing, and Update reads its text back;
					// OnInput ignores those platforms.
					mKeyboard = TouchScreenKeyboard.Open(mText);
				}
				else
				{
					// Always support keyboard input
					Input.imeCompositionMode = IMECompositionMode.On;
					Transform t = label.cachedTransform;
					Vector3 pos = label.pivotOffset;
					pos.y += label.relativeSize.y;
					pos = t.TransformPoint(pos);
					Input.compositionCursorPos = UICamera.currentCamera.WorldToScreenPoint(pos);
					UpdateLabel();
				}
			}
			else if (mKeyboard != null)
			{
				// The on-screen keyboard is dismissed here, but the label is not restored to its
				// placeholder in this branch.
				mKeyboard.active = false;
			}
			else
			{
				if (string.IsNullOrEmpty(mText))
				{
					label.text = mDefaultText;
					label.color = mDefaultColor;
					if (isPassword) label.password = false;
				}
				else label.text = mText;

                label.showLastPasswordChar = false;
				Input.imeCompositionMode = IMECompositionMode.Off;
			}
		}
	}

	void Update()
	{
		if (mKeyboard != null)
		{
			string val = mKeyboard.text;

			// If the keyboard's text has changed, update the label
			if (mText != val)
			{
				mText = val;
				UpdateLabel();
			}

			// Submits once when the keyboard closes. current is set only for the duration of the
			// callback, so the receiver can read it.
			if (mKeyboard.done)
			{
				mKeyboard = null;
				current = this;
				if (eventReceiver == null) eventReceiver = gameObject;
				eventReceiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
				current = null;
				selected = false;
			}
		}
	}

	void OnInput (string input)
	{
		if (selected && enabled && gameObject.active)
		{
            if (Application.platform == RuntimePlatform.Android) {
            	// on android dont use this input control 
            	return;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
            	// on iOS dont use this input control 
            	return;
            }
			for (int i = 0, imax = input.Length; i < imax; ++i)
			{
				char ch = input[i];

				// Backspace key
				if (ch == 8)
				{
					if (mText.Length > 0)
						mText = mText.Substring(0, mText.Length - 1);
				}
				// Return key
				else if (ch == '\n' || ch == '\r')
				{
					current = this;
					if (eventReceiver == null) eventReceiver = gameObject;
					eventReceiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
					current = null;
					selected = false;
					return;
				}
				// Append the desired character
				else mText += ch;
			}
			UpdateLabel();
		}
	}

	void UpdateLabel()
	{
		// A maxChars of zero or less means no length limit.
		if (maxChars > 0 && mText.Length > maxChars)
			mText = mText.Substring(0, maxChars);

		if (label.font != null)
		{
			// Start with the text
			string val = selected ? mText + Input.compositionString + caratChar : mText;

			// Wrap the text to fit the label's size
			val = label.font.WrapText(val, label.lineWidth / label.cachedTransform.localScale.x, 10, true);

			// Single-line input fields only 'prints' the last line of the text
			if (!label.multiLine)
			{
				string[] ls = val.Split(new char[] { '\n' } );
				val = ls.Length > 0 ? ls[ls.Length - 1] : string.Empty;
			}
			
			// Set the label's final text
			label.text = val; 
			label.showLastPasswordChar = selected;
			
			// Single characters are rewritten to key names for key-binding fields: a space becomes
			// "Space" and a lowercase letter becomes its capital. This reads text, so it matches
			// only when the field is not selected, and the label shows the new value only on the
			// next update.
			if(text == " ")
			{
				mText = "Space";
			}		
			
			// A
			if(text == "a") 
			{
				mText = "A";
			}
			
			// B
			if(text == "b") 
			{
				mText = "B";
			}
			
			// C
			if(text == "c") 
			{
				mText = "C";
			}
			
			// D
			if(text == "d") 
			{
				mText = "D";
			}
			
			// E
			if(text == "e") 
			{
				mText = "E";
			}
			
			// F
			if(text == "f") 
			{
				mText = "F";
			}
			
			// G
			if(text == "g") 
			{
				mText = "G";
			}
			
			// H
			if(text == "h") 
			{
				mText = "H";
			}
			
			// I
			if(text == "i") 
			{
				mText = "I";
			}
			
			// J
			if(text == "j") 
			{
				mText = "J";
			}
			
			// K
			if(text == "k") 
			{
				mText = "K";
			}
			
			// L
			if(text == "l") 
			{
				mText = "L";
			}
			
			// M
			if(text == "m") 
			{
				mText = "M";
			}
			
			// N
			if(text == "n") 
			{
				mText = "N";
			}
			
			// O
			if(text == "o") 
			{
				mText = "O";
			}
			
			// P
			if(text == "p") 
			{
				mText = "P";
			}
			
			// Q
			if(text == "q") 
			{
				mText = "Q";
			}
			
			// R
			if(text == "r") 
			{
				mText = "R";
			}
			
			// S
			if(text == "s") 
			{
				mText = "S";
			}
			
			// T
			if(text == "t") 
			{
				mText = "T";
			}

			// U
			if(text == "u") 
			{
				mText = "U";
			}
			
			// V
			if(text == "v") 
			{
				mText = "V";
			}
			
			// W
			if(text == "w") 
			{
				mText = "W";
			}
			
			// X
			if(text == "x") 
			{
				mText = "X";
			}
			
			// Y
			if(text == "y") 
			{
				mText = "Y";
			}
			
			// Z
			if(text == "z") 
			{
				mText = "Z";
			}
		}
	}
}
