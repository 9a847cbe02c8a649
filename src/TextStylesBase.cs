/*
 * Scene store of TStyle entries, which TextStyle indexes by its TextStyleType value.
 */
using UnityEngine;

public class TextStylesBase : MonoBehaviour {
    public TStyle[] styles;
}
