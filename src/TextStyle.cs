/*
 * Applies a shared text style to a Text component, in the editor as well as in play. The style
 * comes from the scene's TextStylesBase, chosen by this component's type, and sets the font size
 * and color and adds or removes a Shadow and an Outline.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

[ExecuteInEditMode]
public class TextStyle : MonoBehaviour
{
    public TextStyleType type;
    public bool isTest;
    
    Text text;
    Shadow shadow;
    Outline outline;
    TextStylesBase styleBase;
    TStyle style;

    void Awake ()
    {
        text = GetComponent<Text>();
        // Without a TextStylesBase in the scene, ApplyParams does nothing.
        styleBase = FindObjectOfType<TextStylesBase>();
        ApplyParams();
    }   

	void ApplyParams ()
    {
        if(styleBase == null)
        {
            return;
        }
        // The style is picked by the enum's integer value, not by TStyle.type, so the array order
        // must follow TextStyleType.
        style = styleBase.styles[(int)type];

        text.fontSize = style.textSize;
        text.color = style.textColor;
        
        shadow = GetComponent<Shadow>();
        if(style.useShadow)
        {
            if(shadow == null)
                shadow = gameObject.AddComponent<Shadow>();
            shadow.effectColor = style.shadowColor;
            shadow.effectDistance = style.shadowOffset;
        }
        else if(shadow != null)
        {
            // DestroyImmediate is used because this also runs in edit mode, where Destroy cannot
            // be used.
            DestroyImmediate(shadow);
        }

        outline = GetComponent<Outline>();
        if (style.useOutline)
        {
            if (outline == null)
                outline = gameObject.AddComponent<Outline>();
            outline.effectColor = style.outlineColor;
            outline.effectDistance = style.outlineOffset;
        }
        else if (outline != null)
        {
            DestroyImmediate(outline);
        }
    }

    private void Update()
    {
        // isTest reapplies the style every frame, so edits to the base show at once.
        if(isTest)
        {
            ApplyParams();
        }
    }
}

[Serializable]
public class TStyle
{
    public TextStyleType type;
    public Color textColor;
    public int textSize;

    public bool useShadow = true;
    public Color shadowColor = Color.grey;
    public Vector2 shadowOffset;

    public bool useOutline = true;
    public Color outlineColor = Color.grey;
    public Vector2 outlineOffset;
}
