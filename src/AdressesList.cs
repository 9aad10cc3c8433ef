/*
 * Completes typed text against a fixed list of three names. Both OnGUI and OnGUaaI replace the
 * text with the first entry that starts with it. They do this only when the text got longer, so
 * deleting characters is not undone by completion.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AdressesList : MonoBehaviour {

	public Text textAutocomplete;
	List<string> words = new List<string>();
	string myText = string.Empty;

	void Start () 
	{
		words.Add("Anna Becker");
		words.Add("Anna Berger");
		words.Add("Anton Berger");
	}

	void OnGUI()
	{
		var lastString = myText;
		myText = GUI.TextField(new Rect(10,120,200,20), myText);

		// Typing "A" then "An" matches all three names, so the text becomes "Anna Becker".
		if(!string.IsNullOrEmpty(myText) && myText.Length > lastString.Length)
		{
			List<string> results = words.FindAll(w=>w.StartsWith(myText));
			if(results.Count > 0)
			{
				myText = results[0];
				textAutocomplete.text = results[0];
				print(results.Count);
			}
		}
	}

	public void OnGUaaI(string s)
	{
		var lastString = myText;
		myText = s;

		if(!string.IsNullOrEmpty(s) && s.Length > lastString.Length)
		{
			List<string> results = words.FindAll(w=>w.StartsWith(s));
			if(results.Count > 0)
			{
				myText = results[0];
				textAutocomplete.text = results[0];
				print(results.Count);
			}
		}
	}
}
