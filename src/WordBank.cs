/*
 * Stores word objects added through AddWord. CrossOff turns blue the Text of every stored word
 * whose text matches exactly, so duplicate words are all marked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WordBank : MonoBehaviour {

    public List<GameObject> words = new List<GameObject>();

    public void AddWord(GameObject word)
    {
        words.Add(word);
    }

    public void CrossOff(string word)
    {
        foreach (GameObject wordobj in words)
        {
            if (wordobj.GetComponent<Text>().text == word)
            {
                wordobj.GetComponent<Text>().color = Color.blue;
            }
        }
    }
}
