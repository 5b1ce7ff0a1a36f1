/*
 * Builds the letter grid and word bank from WordFind data. Start sizes the GridLayoutGroup cells
 * so grid_width by grid_height cells fill the RectTransform, then starts AddLetters. AddLetters
 * instantiates one square per cell, stores each in letter_squares, and then adds each word to the
 * word bank panel with a punch tween, one every 0.1 seconds. After Start has run,
 * OnRectTransformDimensionsChange repeats the sizing on each resize.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LetterGrid : MonoBehaviour {
	public GameObject letter_square;

	public GameObject word_square;

	public int grid_width;
	public int grid_height;

	private RectTransform rt;
	/// <summary>
	/// Guards the resize handler, because rt and grid stay null until Start assigns them.
	/// </summary>
	private bool started = false;

	private GridLayoutGroup grid;

	private Transform bankLandscape;

	private float horizontal_spacing;
	private float vertical_spacing;

	private int horizontal_padding;
	private int vertical_padding;

	/// <summary>
	/// Indexed [column, row], both 1-based to match LetterSquare's Row and Column, so slot 0 of
	/// each dimension stays empty.
	/// </summary>
	public LetterSquare[,] letter_squares = new LetterSquare[20, 20];

	void Start() {
		rt = GetComponent<RectTransform>();
		grid = GetComponent<GridLayoutGroup>();
		bankLandscape = transform.parent.FindChild("WordBankPanel");

		// Example: width 500 and grid_width 10 give spacing 50, padding (int)(50/2.5)=20, so cells
		// are 30 wide with 20 between them, 10*30+9*20=480, which fits in 500.
		horizontal_spacing = rt.rect.width / grid_width;
		vertical_spacing = rt.rect.height / grid_height;
		horizontal_padding = (int)(horizontal_spacing / 2.5);
		vertical_padding = (int)(vertical_spacing / 2.5);
		grid.cellSize = new Vector2(horizontal_spacing - horizontal_padding, vertical_spacing - vertical_padding);
		grid.spacing = new Vector2(horizontal_padding, vertical_padding);

		StartCoroutine(AddLetters());

		started = true;
	}

	public IEnumerator AddLetters() {
		var lettas = GetComponent<WordFind>().Demo();

		// x walks rows and y walks columns, so squares are created row by row in layout order.
		for(int x = 0; x < grid_height; x++) {
			for (int y = 0; y < grid_width; y++) {
				var letter = (GameObject)Instantiate(letter_square, Vector3.zero, Quaternion.identity);
				letter.transform.SetParent(transform, false);

				LetterSquare ls = letter.GetComponent<LetterSquare>();
				// Only the first character is shown; an entry of exactly one character marks a
				// word letter, and longer entries leave word_part false.
				ls.SetLetter(lettas[x,y].Substring(0, 1)); 
				if (lettas[x,y].Length == 1)
					ls.word_part = true;
				// Row-major index: row 2, column 3 of width 10 gives 23, which LetterSquare turns
				// back into Row 3, Column 4.
				ls.index = (grid_width*x)+y;
				ls.rows = grid_height;
				ls.columns = grid_width;

				letter_squares[y + 1, x + 1] = ls;
			}
		}

		var wb = bankLandscape.GetComponent<WordBank>();
		foreach (var word in GetComponent<WordFind>().DemoWords()) {
			var letter = (GameObject)Instantiate(word_square, Vector3.zero, Quaternion.identity);
			letter.transform.SetParent(bankLandscape, false);
			var lt = letter.GetComponent<Text>();
			lt.text = word;
			LeanTween.scale(letter, new Vector3(1.2f, 1.2f, 1.2f), 1).setEase(LeanTweenType.punch);
			wb.AddWord(letter);

			// Every grid square is created before this first yield; only the word bank entries
			// appear one by one.
			yield return new WaitForSeconds(0.1f);
		}

		yield return new WaitForSeconds(0.1f);
	}

	void ScaleUp(GameObject obj) {

	}

	void Update() {
		
	}

	void OnRectTransformDimensionsChange() {
		if (started) {
			horizontal_spacing = rt.rect.width / grid_width;
			vertical_spacing = rt.rect.height / grid_height;
			horizontal_padding = (int)(horizontal_spacing / 2.5);
			vertical_padding = (int)(vertical_spacing / 2.5);
			grid.cellSize = new Vector2(horizontal_spacing - horizontal_padding, vertical_spacing - vertical_padding);
			grid.spacing = new Vector2(horizontal_padding, vertical_padding);
		}
	}
}
