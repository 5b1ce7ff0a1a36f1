// The example's commands, one a line, as the host reads them from standard input.
using System;
using System.Linq;
using System.Net;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Each word after the command name must match the shown shape exactly, or the command falls
    /// through to this text; quit never reaches Run, since the host stops reading at it.
    /// </summary>
    const string usage = "usage: show [NAME] | wait SECONDS | drag R C R C [R C ...] | send NAME METHOD [ARG] | rotate portrait|landscape | resize W H | lan ADDRESS DATA | quit";

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless; a blank line leaves words
        // empty, FirstOrDefault gives null, and usage is printed.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var grid = GameObject.Find("Grid");
        switch (words.FirstOrDefault())
        {
            case "show" when words.Length == 1:
                ShowGrid(grid.GetComponent<LetterGrid>());
                break;
            case "show" when words.Length == 2:
                // First throws when no loaded object has this name, and the host prints that
                // message; the tree starts unindented at depth 0.
                Show(Engine.objects.First(g => g.name == words[1]).transform, 0);
                break;
            case "wait" when words.Length == 2:
                // Runs one 1/30 s frame per thirtieth of a second, rounded: wait 0.5 gives 15
                // frames, and wait 0.01 rounds 0.3 down to none.
                for (int i = (int)Math.Round(float.Parse(words[1]) * 30); i > 0; i--)
                    Engine.Frame(1 / 30f);
                break;
            // An odd word count of five or more means an even count of at least four numbers, so
            // at least two cells; each pair is a row then a column.
            case "drag" when words.Length >= 5 && words.Length % 2 == 1:
                var n = words.Skip(1).Select(int.Parse).ToArray();
                // The array is indexed [column, row], so drag 1 2 1 5 takes letter_squares[2, 1]
                // then [5, 1]: row 1, columns 2 to 5.
                var cells = Enumerable.Range(0, n.Length / 2)
                    .Select(i => grid.GetComponent<LetterGrid>().letter_squares[n[2 * i + 1], n[2 * i]].gameObject).ToList();
                // The gesture is replayed in order: a drag on the first cell, an enter on each
                // later cell, a pointer up on the first, then a drop on the last, all with null
                // event data.
                cells[0].GetComponent<IDragHandler>().OnDrag(null);
                foreach (var cell in cells.Skip(1))
                    cell.GetComponent<IPointerEnterHandler>().OnPointerEnter(null);
                cells[0].GetComponent<IPointerUpHandler>().OnPointerUp(null);
                cells.Last().GetComponent<IDropHandler>().OnDrop(null);
                break;
            case "send" when words.Length == 3 || words.Length == 4:
                // For a three-word command Skip(3) is empty, so the message goes with an empty
                // argument array; otherwise the array holds the one parsed argument.
                GameObject.Find(words[1]).BroadcastMessage(words[2], words.Skip(3).Select(Argument).ToArray());
                break;
            case "rotate" when words.Length == 2 && (words[1] == "portrait" || words[1] == "landscape"):
                // Landscape always means LandscapeLeft.
                Screen.orientation = words[1] == "portrait" ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft;
                break;
            case "resize" when words.Length == 3:
                ((RectTransform)grid.transform).sizeDelta = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "lan" when words.Length == 3:
                // Adds or replaces what the device at this address broadcasts; discovery clients
                // hear it on each later frame.
                NetworkDiscovery.lan[words[1]] = words[2];
                break;
            default:
                Console.WriteLine(usage);
                break;
        }
    }

    /// <summary>
    /// Int is tried before float, so 3 stays an int and 3.5 becomes a float; any other word is
    /// passed as a string.
    /// </summary>
    static object Argument(string word)
    {
        if (int.TryParse(word, out int i))
            return i;
        if (float.TryParse(word, out float f))
            return f;
        return word;
    }

    /// <summary>
    /// The grid a row a line: [ ] around a cell that a highlight covers, * after a lit one; then
    /// the cell size and spacing, and the bank's words with their colours.
    /// </summary>
    static void ShowGrid(LetterGrid grid)
    {
        // Where(h => h) keeps only objects that carry a Highlight; a square covered by two
        // highlights appears twice, which Contains ignores.
        var covered = Engine.objects.Select(g => g.GetComponent<Highlight>()).Where(h => h).SelectMany(h => h.squares).ToList();
        // Rows and columns run from 1 to the grid size, so index 0 of letter_squares is never
        // printed.
        for (int row = 1; row <= grid.grid_height; row++)
        {
            var text = "";
            for (int column = 1; column <= grid.grid_width; column++)
            {
                var square = grid.letter_squares[column, row];
                // Four spaces match a cell with a one-character letter: mark, letter, mark, lit
                // flag.
                if (square == null)
                {
                    text += "    ";
                    continue;
                }
                // Lit means the Image child has any alpha; the scene starts that image at alpha 0.
                var lit = square.transform.FindChild("Image").GetComponent<Image>().color.a > 0 ? "*" : " ";
                // A covered, lit a prints as [a]* and an uncovered, unlit a as the letter between
                // spaces.
                text += covered.Contains(square) ? "[" + square.letter + "]" + lit : " " + square.letter + " " + lit;
            }
            Console.WriteLine(text);
        }
        var layout = grid.GetComponent<GridLayoutGroup>();
        Console.WriteLine("cell size " + layout.cellSize + ", spacing " + layout.spacing);
        // The bank is found by name as a sibling of the grid under the same parent.
        foreach (var word in grid.transform.parent.FindChild("WordBankPanel").GetComponent<WordBank>().words)
            Console.WriteLine(word.GetComponent<Text>().text + " " + word.GetComponent<Text>().color);
    }

    static void Show(Transform transform, int depth)
    {
        var obj = transform.gameObject;
        var rect = (RectTransform)transform;
        // Every transform is cast to RectTransform for its anchors.
        var parts = new[] { new string(' ', 2 * depth) + obj.name, "active=" + obj.activeSelf, "position=" + transform.position,
            "scale=" + transform.localScale, "rotation=" + transform.eulerAngles.z, "anchors=" + rect.anchorMin + "-" + rect.anchorMax }.ToList();
        // Skip(1) leaves out the first component, taken as the transform already described.
        foreach (var component in obj.GetComponents<Component>().Skip(1))
        {
            parts.Add(component.GetType().Name);
            if (component is Graphic graphic)
                parts.Add("color=" + graphic.color);
            if (component is Image image)
                parts.Add("sprite=" + (image.sprite ? image.sprite.name : "none"));
            // Only public fields of primitive, string or IPAddress type are printed, so lists and
            // references to other objects are left out.
            foreach (var field in component.GetType().GetFields())
                if (field.FieldType.IsPrimitive || field.FieldType == typeof(string) || field.FieldType == typeof(IPAddress))
                    parts.Add(field.Name + "=" + field.GetValue(component));
        }
        Console.WriteLine(string.Join(" ", parts));
        // Children follow their parent depth first, each level indented two more spaces.
        foreach (Transform child in transform)
            Show(child, depth + 1);
    }
}
