/*
 * Declares a nine-value screen-region enum and a small struct holding an index, a distance and a
 * name.
 */
using UnityEngine ;

public enum TouchPosition
{
    Top,
    Middle,
    Bottom,
    TopLeft,
    TopRight,
    MiddleLeft,
    MiddleRight,
    BottomLeft,
    BottomRight
}

struct casthit
{
    public int index ;
    public float distance ;
    public string name ;
}
