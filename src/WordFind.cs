using UnityEngine;
using System;
using Random = UnityEngine.Random;
using System.Collections.Generic;
using System.Linq;

public class WordFind : MonoBehaviour {
	public List<string> words = new List<string> { "cat", "dog", "horse", "rabbit", "turtle", "monkey", "tiger", "zebra", "panda", "koala" };

	public static List<string> allOrientations = new List<string> { "horizontal", "horizontalBack", "vertical", "verticalUp", "diagonal", "diagonalBack", "diagonalUp", "diagonalUpBack" };

	// The i-th cell of a word that starts at (x, y).
	static Dictionary<string, Func<int, int, int, Point>> orientations = new Dictionary<string, Func<int, int, int, Point>> {
		{ "horizontal", (x, y, i) => new Point(x + i, y) },
		{ "horizontalBack", (x, y, i) => new Point(x - i, y) },
		{ "vertical", (x, y, i) => new Point(x, y + i) },
		{ "verticalUp", (x, y, i) => new Point(x, y - i) },
		{ "diagonal", (x, y, i) => new Point(x + i, y + i) },
		{ "diagonalBack", (x, y, i) => new Point(x - i, y + i) },
		{ "diagonalUp", (x, y, i) => new Point(x + i, y - i) },
		{ "diagonalUpBack", (x, y, i) => new Point(x - i, y - i) }
	};

	/// <summary>
	/// A word fits when its last cell lies in the grid, e.g. a 4 letter word going horizontalBack
	/// needs x of 3 or more.
	/// </summary>
	static bool Fits(string orientation, Orientation o) {
		var last = orientations[orientation](o.x, o.y, o.l - 1);
		return last.x >= 0 && last.x < o.w && last.y >= 0 && last.y < o.h;
	}

	/// <summary>
	/// The letters shared with the grid, or -1 when a cell holds another letter.
	/// </summary>
	static int Overlap(string[,] puzzle, string word, Location location) {
		int overlap = 0;
		for (int i = 0; i < word.Length; i++) {
			var p = orientations[location.orientation](location.x, location.y, i);
			if (puzzle[p.y, p.x] == word.Substring(i, 1))
				overlap++;
			else if (puzzle[p.y, p.x] != null)
				return -1;
		}
		return overlap;
	}

	static List<Location> FindLocations(string[,] puzzle, string word, Options options) {
		int h = puzzle.GetLength(0), w = puzzle.GetLength(1);
		var locations = new List<Location>();
		foreach (var orientation in options.orientations)
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++) {
					if (!Fits(orientation, new Orientation(x, y, w, h, word.Length)))
						continue;
					var location = new Location(x, y, orientation, 0);
					location.overlap = Overlap(puzzle, word, location);
					if (location.overlap >= 0)
						locations.Add(location);
				}
		if (options.preferOverlap && locations.Count > 0) {
			int most = locations.Max(l => l.overlap);
			locations = locations.FindAll(l => l.overlap == most);
		}
		return locations;
	}

	static bool PlaceWord(string[,] puzzle, string word, Options options) {
		var locations = FindLocations(puzzle, word, options);
		if (locations.Count == 0)
			return false;
		var location = locations.PickRandom();
		for (int i = 0; i < word.Length; i++) {
			var p = orientations[location.orientation](location.x, location.y, i);
			puzzle[p.y, p.x] = word.Substring(i, 1);
		}
		return true;
	}

	/// <summary>
	/// A puzzle indexed [row, column], longest words first; after maxAttempts failed fills the grid
	/// grows by one each way. With fillBlanks a cell no word uses holds a letter and a space.
	/// </summary>
	public static string[,] NewPuzzle(List<string> words, Options options) {
		var sorted = words.OrderByDescending(word => word.Length).ToList();
		for (int grow = 0; ; grow++) {
			for (int attempt = 0; attempt < options.maxAttempts; attempt++) {
				var puzzle = new string[options.height + grow, options.width + grow];
				if (!sorted.All(word => PlaceWord(puzzle, word, options)))
					continue;
				if (options.fillBlanks)
					for (int y = 0; y < puzzle.GetLength(0); y++)
						for (int x = 0; x < puzzle.GetLength(1); x++)
							if (puzzle[y, x] == null)
								puzzle[y, x] = (char)('a' + Random.Range(0, 26)) + " ";
				return puzzle;
			}
		}
	}

	public string[,] Demo() {
		var grid = GetComponent<LetterGrid>();
		return NewPuzzle(words, new Options(grid.grid_height, grid.grid_width, allOrientations, true));
	}

	public List<string> DemoWords() {
		return words;
	}
}
