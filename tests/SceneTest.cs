using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from the example's scene after its first frame.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        Scene.Build();
        Engine.Frame(1 / 30f);
    }

    protected static T Find<T>(string name)
    {
        return Engine.objects.First(g => g.name == name).GetComponent<T>();
    }

    protected static string Log(Action action)
    {
        var output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
        }
        return log.ToString();
    }

    /// <summary>The word letters of the grid, indexed [row, column] from 0; other cells null.</summary>
    protected static string[,] WordLetters(LetterGrid grid)
    {
        var letters = new string[grid.grid_height, grid.grid_width];
        for (int row = 0; row < grid.grid_height; row++)
            for (int column = 0; column < grid.grid_width; column++)
                if (grid.letter_squares[column + 1, row + 1].word_part)
                    letters[row, column] = grid.letter_squares[column + 1, row + 1].letter;
        return letters;
    }

    /// <summary>The cells (x column, y row, from 0) that spell word along one of the eight directions.</summary>
    protected static List<Point> Locate(string[,] letters, string word)
    {
        int height = letters.GetLength(0), width = letters.GetLength(1);
        for (int row = 0; row < height; row++)
            for (int column = 0; column < width; column++)
                for (int dr = -1; dr <= 1; dr++)
                    for (int dc = -1; dc <= 1; dc++)
                    {
                        var cells = Enumerable.Range(0, word.Length).Select(i => new Point(column + dc * i, row + dr * i))
                            .TakeWhile(p => p.y >= 0 && p.y < height && p.x >= 0 && p.x < width).ToList();
                        if ((dr != 0 || dc != 0) && cells.Count == word.Length
                            && cells.Select((p, i) => letters[p.y, p.x] == word.Substring(i, 1)).All(b => b))
                            return cells;
                    }
        return null;
    }
}
