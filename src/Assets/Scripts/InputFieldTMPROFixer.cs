/*
 * Keeps the raw typed text in enterText and shows its ArabicFixer-shaped form in a TMP_InputField,
 * rebuilding the shown text on every edit. FixText is hooked in Start. It removes itself as a
 * listener while it writes inputField.text, so its own writes do not call it again, then adds
 * itself back and passes the raw text to onValueChanged. Update pins the caret and selection to
 * the end each frame, so edits can only add or delete at the end.
 */
using System;
using System.Collections.Generic;
using ArabicSupport1;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InputFieldTMPROFixer : MonoBehaviour {
	public Action<string> onValueChanged;
    private string enterText;

    List <string> fixedText = new List<string>();
    List<string> holder = new List<string>();
    int startIndex,endIndex,length;
    TMP_InputField inputField;
    string textHolder;

    private void Awake(){
        enterText = "";
    }

    void Start()
    {
        inputField = GetComponent<TMP_InputField>();
        inputField.onValueChanged.AddListener(FixText);
    }
    
    void Update(){
        //set caret position at the end
        inputField.caretPosition = inputField.text.Length;

        if (inputField.caretPosition != inputField.selectionAnchorPosition)
        {
            inputField.selectionAnchorPosition = inputField.caretPosition;
        }

        if (inputField.caretPosition != inputField.stringPosition)
        {
            inputField.stringPosition = inputField.caretPosition;
        }

        if (inputField.caretPosition != inputField.selectionStringAnchorPosition)
        {
            inputField.selectionStringAnchorPosition = inputField.caretPosition;
        }
    }

    void FixText(string s){
        inputField.onValueChanged.RemoveListener(FixText);
        // Characters added since the last shown text; textHolder is null on the first call and
        // counts as empty, e.g. shown "ab" and s "abc" give 1.
        int addedLength = s.Length - (textHolder ?? "").Length;
        textHolder = "";
        
        if (s.Length > enterText.Length){
            if (enterText.Length == 0){
                enterText = enterText.Insert(enterText.Length, s);
            }else{
                // Only the newest addedLength characters are copied, clamped to 1..s.Length, since
                // the rest of s is shaped text; e.g. s length 5 and addedLength 2 append
                // Substring(3).
                enterText = enterText.Insert(enterText.Length, s.Substring(s.Length - Mathf.Clamp(addedLength, 1, s.Length)));
            }
            
        }else if (s.Length > 0){
            // Any shrink of a non-empty field deletes just one raw character from the end.
            enterText = enterText.Remove(enterText.Length - 1, 1);
        }else{
            // An empty field resets all state, and the listener is added back before the early
            // return.
            inputField.text = "";
            enterText = "";
            fixedText = new List<string>();
            holder = new List<string>();
            inputField.onValueChanged.AddListener(FixText);
            onValueChanged(enterText);
            return;
        }
        
        // Each newline-separated segment is shaped on its own.
        holder = enterText.Split('\n').ToList();
        for (int j = 0; j < holder.Count; j++){
            fixedText = new List<string>();
            inputField.text = ArabicFixer.Fix(holder[j], false, false);
            // Forces a layout pass so textInfo holds line breaks for the text just set.
            Canvas.ForceUpdateCanvases();
            for (var i = 0; i < inputField.textComponent.textInfo.lineCount; i++)
            {
                startIndex = inputField.textComponent.textInfo.lineInfo[i].firstCharacterIndex;
                // A visual line ends where the next one starts, and the last line ends at the text
                // length.
                endIndex = i == inputField.textComponent.textInfo.lineCount - 1 ? inputField.text.Length : inputField.textComponent.textInfo.lineInfo[i + 1].firstCharacterIndex;
                length = endIndex - startIndex;
                fixedText.Add(inputField.text.Substring(startIndex, length) + (j + 1 < holder.Count ? "" : ""));
            }
            
            inputField.text = "";

            for (int i = 0; i < fixedText.Count; i++){
                textHolder += fixedText[i];
            }
        }
        
        inputField.text = textHolder;
        inputField.caretPosition = inputField.text.Length;

        inputField.onValueChanged.AddListener(FixText);
        onValueChanged(enterText);
    }
}
