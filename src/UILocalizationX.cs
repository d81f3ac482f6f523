/*
 * Translates a UILabel's text in place. The text is split on '@'; each piece is looked up through
 * LocalizationManager unless it starts with '#', in which case the '#' is dropped and the rest
 * kept as written, and the pieces are then joined. key stores the last source text and value the
 * last result, so a label already showing either one is set to value without a new lookup.
 * OnEnable does this when the current language differs from the last one applied, or is English.
 * Refresh and SetText do it with no language check, and SetText first puts the new text on the
 * label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILocalizationX : MonoBehaviour
{
    EUserLanguage mLanguage;
    string key = string.Empty;
    string value = string.Empty;

    void OnEnable () 
	{
        // English re-runs the check on every enable, whatever mLanguage holds.
        if (mLanguage != LocalizationManager.GetInstance().currentLanguage || mLanguage == EUserLanguage.ENGLISH)
        {
            UILabel lbl = GetComponent<UILabel>();

            if (lbl != null)
            {
                // For example, "#Score: @SCORE" becomes "Score: " plus the translation of SCORE.
                // Text equal to key or value, even after a language change, is simply set to
                // value.
                if (lbl.text != key && lbl.text != value)
                {
                    key = lbl.text;

                    //HANDLE MULTIPLE TEXT VALUES SEPARATED BY THE '@' SYMBOL WITH THE '#' SYMBOL TO IGNORE LOCALIZATION
                    string[] texts = lbl.text.Split('@');
                    lbl.text = string.Empty;
                    foreach (string text in texts)
                    {
                        // Empty pieces, such as the one between the two '@' in "a@@b", still go to
                        // GetString.
                        if (text.Length == 0 || text[0] != '#')
                        {
                            lbl.text += LocalizationManager.GetInstance().GetString(text);
                        }
                        else
                        {
                            lbl.text += text.Remove(0, 1);
                        }
                    }

                    // Set only after a fresh translation, so the else branch leaves mLanguage as
                    // it was.
                    mLanguage = LocalizationManager.GetInstance().currentLanguage;
                    value = lbl.text;
                }
                else
                {
                    lbl.text = value;
                }
            }
        }
	}

    /// <summary>
    /// Same translation as OnEnable, run unconditionally; it does not update mLanguage.
    /// </summary>
    public void Refresh()
    {
        UILabel lbl = GetComponent<UILabel>();

        if (lbl != null)
        {
            if (lbl.text != key && lbl.text != value)
            {
                key = lbl.text;

                //HANDLE MULTIPLE TEXT VALUES SEPARATED BY THE '@' SYMBOL WITH THE '#' SYMBOL TO IGNORE LOCALIZATION
                string[] texts = lbl.text.Split('@');
                lbl.text = string.Empty;
                foreach (string text in texts)
                {
                    if (text.Length == 0 || text[0] != '#')
                    {
                        lbl.text += LocalizationManager.GetInstance().GetString(text);
                    }
                    else
                    {
                        lbl.text += text.Remove(0, 1);
                    }
                }

                value = lbl.text;
            }
            else
            {
                lbl.text = value;
            }
        }
    }

    public void SetText(string newText)
    {
        UILabel lbl = GetComponent<UILabel>();
        if (lbl != null)
        {
            // The new text goes on the label first so the key/value check sees it; passing the
            // current key or value only restores value.
            lbl.text = newText;
            if (lbl.text != key && lbl.text != value)
            {
                key = lbl.text;

                //HANDLE MULTIPLE TEXT VALUES SEPARATED BY THE '@' SYMBOL WITH THE '#' SYMBOL TO IGNORE LOCALIZATION
                string[] texts = lbl.text.Split('@');
                lbl.text = string.Empty;
                foreach (string text in texts)
                {
                    if (text.Length == 0 || text[0] != '#')
                    {
                        lbl.text += LocalizationManager.GetInstance().GetString(text);
                    }
                    else
                    {
                        lbl.text += text.Remove(0, 1);
                    }
                }

                value = lbl.text;
            }
            else
            {
                lbl.text = value;
            }
        }
    }
}
