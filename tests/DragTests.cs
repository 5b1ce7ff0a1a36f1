/*
 * Builds the scene, waits a second, then finds words in the grid and drags across their cells with
 * the "drag" command. Each test checks that the word turns blue in the bank and that exactly one
 * Highlight holds the dragged squares in drag order. Drags that spell nothing leave no highlight
 * and every bank word white.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DragTests : SceneTest
{
    LetterGrid grid;

    public DragTests()
    {
        Commands.Run("wait 1");
        grid = Find<LetterGrid>("Grid");
    }

    static string Cell(LetterSquare square)
    {
        return square.Row() + " " + square.Column();
    }

    LetterSquare[] Squares(string word)
    {
        // Locate gives x as the column and y as the row, both from 0, while letter_squares is
        // indexed [column, row] from 1, so a word cell at x 2, y 0 becomes letter_squares[3, 1].
        return Locate(WordLetters(grid), word).Select(p => grid.letter_squares[p.x + 1, p.y + 1]).ToArray();
    }

    static Highlight[] Highlights()
    {
        // Where(h => h) uses Object's bool conversion, so objects without a Highlight and
        // destroyed highlights are both dropped.
        return Engine.objects.Select(g => g.GetComponent<Highlight>()).Where(h => h).ToArray();
    }

    static Color BankColor(string word)
    {
        return Find<WordBank>("WordBankPanel").words.Select(w => w.GetComponent<Text>()).First(t => t.text == word).color;
    }

    [Fact]
    public void DraggingOverAWordCrossesItOff()
    {
        var squares = Squares("tiger");
        Commands.Run("drag " + Cell(squares[0]) + " " + Cell(squares[4]));

        Assert.Equal(Color.blue, BankColor("tiger"));
        Assert.Equal(squares, Assert.Single(Highlights()).squares);
    }

    [Fact]
    public void ALineThatSpellsNoWordOrNoLineLeavesNoHighlight()
    {
        Commands.Run("drag 1 1 1 2");
        // Row 1 column 1 to row 2 column 3 is one row and two columns apart, which lies on none of
        // the eight straight directions.
        Commands.Run("drag 1 1 2 3");

        Assert.Empty(Highlights());
        Assert.All(Find<WordBank>("WordBankPanel").words, w => Assert.Equal(Color.white, w.GetComponent<Text>().color));
    }

    [Fact]
    public void ADragThroughSeveralCellsKeepsOneHighlightFromTheFirst()
    {
        var squares = Squares("zebra");
        Commands.Run("drag " + string.Join(" ", squares.Select(Cell)));

        Assert.Equal(Color.blue, BankColor("zebra"));
        Assert.Equal(squares, Assert.Single(Highlights()).squares);
    }

    [Fact]
    public void AWordDraggedFromItsLastLetterIsFoundToo()
    {
        var squares = Squares("panda");
        Commands.Run("drag " + Cell(squares[4]) + " " + Cell(squares[0]));

        Assert.Equal(Color.blue, BankColor("panda"));
        // Dragging from the last letter records the squares from that end, so the highlight holds
        // them in reverse.
        Assert.Equal(squares.Reverse(), Assert.Single(Highlights()).squares);
    }
}
