/*
 * An NGButton that keeps an integer index and passes false as the last base constructor argument.
 */
using UnityEngine;

public class StageButton : NGButton
{
    int index;

    public StageButton(NG.NGGUI.LAYOUT layout, Rect rect, string textureName, NGButton.delegateResult function, int index)
        : base(layout, rect, textureName, function,false)
    {
        this.index=index;
    }

    public int GetIndex()
    {
        return this.index;
    }
}
