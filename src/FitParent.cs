/*
 * Scales a UI element uniformly to fit inside its parent, then widens its unscaled size along the
 * axis with more room left over. The base size is captured on the first enable only. Example: a
 * base of 100x200 in a 300x300 parent gives scaleX 3 and scaleY 1.5, so the scale is 1.5.
 */
using UnityEngine;

public class FitParent : MonoBehaviour
{
    private RectTransform parent;
    private RectTransform me;
    private Vector2 baseSize;

    void OnEnable()
    {
        if (parent == null || me == null)
        {
            parent = transform.parent as RectTransform;
            me = transform as RectTransform;
            baseSize = me.sizeDelta;

        }
        var scaleX = parent.rect.size.x / baseSize.x;
        var scaleY = parent.rect.size.y / baseSize.y;
        var scale = Mathf.Min(scaleX, scaleY);
        me.localScale = Vector3.one * scale;
        var myMultSize = baseSize * scale;
        var extraSizeX = (parent.rect.size.x - myMultSize.x) / scale;
        var extraSizeY = (parent.rect.size.y - myMultSize.y) / scale;
        if (extraSizeX > extraSizeY)
            me.sizeDelta = baseSize + new Vector2(extraSizeX, 0);
        else
            me.sizeDelta = baseSize + new Vector2(0, extraSizeY);
    }
}
