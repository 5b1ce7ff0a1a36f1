using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class Highlight : MonoBehaviour {
	public List<LetterSquare> squares = new List<LetterSquare>();
	private LetterGrid grid;

	/// <summary>
	/// Covers the letter squares from g1 to g2 along their row, column or diagonal.
	/// </summary>
	public void HighlightObjects(GameObject g1, GameObject g2) {
		var first = g1.GetComponent<LetterSquare>();
		var last = g2.GetComponent<LetterSquare>();
		grid = g1.transform.parent.GetComponent<LetterGrid>();

		int row_step = System.Math.Sign(last.Row() - first.Row());
		int column_step = System.Math.Sign(last.Column() - first.Column());
		int count = System.Math.Max(Mathf.Abs(last.Row() - first.Row()), Mathf.Abs(last.Column() - first.Column()));

		squares = new List<LetterSquare>();
		for (int i = 0; i <= count; i++)
			squares.Add(grid.letter_squares[first.Column() + column_step * i, first.Row() + row_step * i]);
	}

	public void SetHighlightColor(Color32 color) {
		GetComponent<Image>().color = color;
	}

	/// <summary>
	/// Crosses the word off the bank if the covered letters spell it either way, else goes.
	/// </summary>
	public void Check() {
		var word = string.Concat(squares.Select(s => s.letter));
		var reversed = string.Concat(squares.Select(s => s.letter).Reverse());
		var bank = grid.transform.parent.FindChild("WordBankPanel").GetComponent<WordBank>();

		foreach (var candidate in new[] { word, reversed }) {
			if (bank.words.Exists(w => w.GetComponent<Text>().text == candidate)) {
				bank.CrossOff(candidate);
				return;
			}
		}
		Destroy(gameObject);
	}
}
