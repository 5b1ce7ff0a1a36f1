/*
 * Checks the word grid: every cell holds one letter and the bank shows the demo words, each found
 * in the grid by Locate. WordFind.NewPuzzle is checked on its own, and its cells are indexed [row,
 * column] from 0. The letter squares, their index, and the grid's layout after a resize are
 * checked too.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WordGridTests : SceneTest
{
    [Fact]
    public void TheBankWordsAreHiddenInTheGrid()
    {
        Commands.Run("wait 1");
        var grid = Find<LetterGrid>("Grid");
        var bank = Find<WordBank>("WordBankPanel");

        // letter_squares runs from 1 to 10 in both directions, so index 0 is skipped.
        for (int row = 1; row <= 10; row++)
            for (int column = 1; column <= 10; column++)
                Assert.Equal(1, grid.letter_squares[column, row].letter.Length);
        Assert.Equal(Find<WordFind>("Grid").DemoWords(), bank.words.Select(w => w.GetComponent<Text>().text));
        foreach (var word in bank.words)
            Assert.NotNull(Locate(WordLetters(grid), word.GetComponent<Text>().text));
    }

    [Fact]
    public void PlacedWordsStayInTheGridAndShareOnlyTheSameLetter()
    {
        var words = new List<string> { "toad", "cat", "cow", "owl", "ant" };
        // Placement varies between puzzles, so building twenty of them checks more than one
        // layout.
        for (int i = 0; i < 20; i++)
        {
            var puzzle = WordFind.NewPuzzle(words, new Options(4, 4, WordFind.allOrientations, false, 3, true));
            foreach (var word in words)
                Assert.NotNull(Locate(puzzle, word));
        }
    }

    [Fact]
    public void AListThatCannotFitMakesTheGridGrow()
    {
        var puzzle = WordFind.NewPuzzle(new List<string> { "abcd" }, new Options(2, 2, new List<string> { "horizontal" }, false, 3, false));
        // A four-letter word cannot lie across a 2 by 2 grid in the one direction given, so the
        // grid grows to 4 by 4; only its four letters are set and the other cells stay null.
        Assert.Equal(new[] { 4, 4 }, new[] { puzzle.GetLength(0), puzzle.GetLength(1) });
        Assert.Equal(new[] { "a", "b", "c", "d" }, puzzle.Cast<string>().Where(s => s != null));
    }

    [Fact]
    public void RowAndColumnComeFromTheIndex()
    {
        var square = Find<LetterGrid>("Grid").letter_squares[4, 3];
        // The numbers fit index = (row − 1) · 10 + (column − 1): column 4, row 3 gives 2 · 10 + 3
        // = 23, and [10, 10] gives 99, which maps back to row 10, column 10.
        Assert.Equal(23, square.index);
        Assert.Equal(new[] { 3, 4 }, new[] { square.Row(), square.Column() });
        var last = Find<LetterGrid>("Grid").letter_squares[10, 10];
        Assert.Equal(new[] { 10, 10 }, new[] { last.Row(), last.Column() });
    }

    [Fact]
    public void AResizeToTheSameSizeKeepsTheLayoutOfStart()
    {
        var layout = Find<GridLayoutGroup>("Grid");
        Assert.Equal(new Vector2(36, 36), layout.cellSize);
        // Resizing to 600 by 600 leaves the cells at 36 and the spacing at 24.
        Commands.Run("resize 600 600");
        Assert.Equal(new Vector2(36, 36), layout.cellSize);
        Assert.Equal(new Vector2(24, 24), layout.spacing);
    }
}
