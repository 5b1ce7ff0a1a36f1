/*
 * Represents one grid cell: it shows a letter in the child "Letter" Text and tints the child
 * "Image" for highlighting. Awake looks up these children, so SetLetter and Highlight work only
 * after Awake. LetterGrid assigns index and columns after instantiation, and Row and Column derive
 * 1-based positions from them.
 */
using UnityEngine;
using UnityEngine.UI;

public class LetterSquare : MonoBehaviour {
	private Animate animate;
	private Text letter_text;
	private Image letter_background;

	public bool word_part = false; 	//true if contains letter of word
	public int rows;
	public int columns;
	public int index;
	public int column = 0;
	public int row = 0;
	public string letter;

	void Awake() {
		animate = transform.FindChild("Letter").GetComponent<Animate>();
		letter_text = transform.FindChild("Letter").GetComponent<Text>();
		letter_background = transform.FindChild("Image").GetComponent<Image>();
	}

	public int Row() {
		// A value of 0 or less means not yet computed, so the row is derived once and cached;
		// columns must be nonzero by the first call.
		if (row <= 0)
			row = index / columns  + 1;
		return row;
	}

	public int Column() {
		if (column <= 0)
			column = index % columns + 1;
		return column;
	}

	public bool IsVowel() {
		// Checks the stored letter against both lower and upper case vowels.
		return "aeiouAEIOU".IndexOf(letter) >= 0;
	}

	public bool IsConsonant() {
		return !IsVowel();
	}

	public void SetLetter(string letter) {
		this.letter = letter;
		letter_text.text = letter;
	}

	public void Highlight(bool on = true) {
		if (on)
			letter_background.color = new Color32(125, 125, 125, 125);
		else
			letter_background.color = new Color32(0, 0, 0, 0);
	}

	public void HighlightIfWord() {
		// Word letters get the grey tint, and all others are cleared to transparent.
		Highlight(word_part);
	}
}
