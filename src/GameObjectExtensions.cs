/*
 * Wraps short transform, Image, CanvasGroup and iTween operations as extension methods, so callers
 * can write calls such as obj.SetScale(1). The Image helpers need an Image component on the object
 * and throw when there is none. Several helpers build on others: popUp uses SetScale, FadeTo uses
 * setAlpha, arrowhandAnim uses SetPosition, and SetPositionAndVisible chains SetPosition,
 * VisibleObj and EnableDrag. The array overloads run the single-object helper on each element in
 * order, so a null element throws.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The helpers the level managers call on their objects: scale, position, sprite, alpha, drag and
/// the pointing hand. Tweens run through iTween.
/// </summary>
public static class GameObjectExtensions
{
    #region [Scale]
    public static Vector3 GetScale(this GameObject obj) { return obj.transform.localScale; }
    public static void SetScale(this GameObject obj, float s) { obj.transform.localScale = new Vector3(s, s, s); }
    public static void SetScale(this GameObject obj, float x, float y, float z) { obj.transform.localScale = new Vector3(x, y, z); }
    public static void SetScale(this GameObject obj, GameObject other) { obj.transform.localScale = other.transform.localScale; }

    // maps value from [fromMin, fromMax] onto [toMin, toMax]
    public static float SetRange(this GameObject obj, float value, float fromMin, float fromMax, float toMin, float toMax)
    {
        // Linear map: value 5 from [0, 10] onto [0, 1] gives 0 + 5 * 1 / 10 = 0.5. Values outside
        // the source range go past the target range. When fromMin equals fromMax the division by
        // zero gives infinity, or NaN when the value also equals fromMin.
        return toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
    }
    #endregion [Scale]

    #region [Tweens]
    public static void popUp(this GameObject obj, float from, float to, float time = 1)
    {
        // Only a growing pop activates the object; a shrinking one leaves it active at scale to,
        // so the caller has to hide it.
        if (to > from)
            obj.SetActive(true);
        // The start scale is applied at once, so the tween always starts from 'from' and not from
        // the current scale.
        obj.SetScale(from);
        iTween.ScaleTo(obj, iTween.Hash("scale", Vector3.one * to, "time", time));
    }

    public static void scaleTo(this GameObject obj, float x, float y, float z, float time, GameObject target = null, string oncomplete = null)
    {
        iTween.ScaleTo(obj, iTween.Hash("x", x, "y", y, "z", z, "time", time, "oncomplete", oncomplete, "oncompletetarget", target));
    }

    public static void FadeTo(this GameObject obj, float from, float to, float time)
    {
        // The Image alpha jumps to 'from' first, and iTween then fades it toward 'to'.
        obj.setAlpha(from);
        iTween.FadeTo(obj, iTween.Hash("alpha", to, "time", time));
    }

    // moves obj to target's position (the callers name the object itself as obj)
    public static void moveTo(this GameObject self, GameObject obj, GameObject target, float time)
    {
        // The target's world position is read once when the call is made, so a target that moves
        // later is not followed.
        iTween.MoveTo(obj, iTween.Hash("position", target.transform.position, "time", time));
    }

    // sends onupdate(value) to target each frame, then oncomplete
    public static void ValueUpdate(this GameObject obj, float from, float to, float time, GameObject target, string onupdate, string oncomplete)
    {
        // Both callbacks go to the same target object; obj is only the object that iTween runs on.
        iTween.ValueTo(obj, iTween.Hash("from", from, "to", to, "time", time, "onupdate", onupdate, "onupdatetarget", target, "oncomplete", oncomplete, "oncompletetarget", target));
    }

    // the pointing hand moves from one object to the other, again and again
    public static void arrowhandAnim(this GameObject hand, GameObject from, GameObject to, float time)
    {
        // Stopping first removes any earlier loop on the hand, so repeated calls do not stack
        // tweens.
        iTween.Stop(hand);
        hand.SetActive(true);
        hand.SetPosition(from);
        // With looptype loop, each cycle restarts from 'from' instead of moving back.
        iTween.MoveTo(hand, iTween.Hash("position", to.transform.position, "time", time, "looptype", "loop"));
    }

    public static void HideHand(this GameObject hand)
    {
        iTween.Stop(hand);
        hand.SetActive(false);
    }
    #endregion [Tweens]

    #region [Image]
    /// <summary>
    /// Throws if the object has no Image, like the other Image helpers.
    /// </summary>
    public static Sprite GetSprite(this GameObject obj) { return obj.GetComponent<Image>().sprite; }

    public static void SetSprite(this GameObject obj, Sprite spr, float ratio, bool resize = true)
    {
        // With resize false only the sprite changes and ratio is ignored; otherwise the sizing is
        // left to CommonManager.SetSprite.
        if (resize)
            CommonManager.SetSprite(obj, spr, ratio);
        else
            obj.GetComponent<Image>().sprite = spr;
    }

    public static void SetColor(this GameObject obj, Color color) { obj.GetComponent<Image>().color = color; }
    public static void FillValue(this GameObject obj, float value) { obj.GetComponent<Image>().fillAmount = value; }

    public static void setAlpha(this GameObject obj, float alpha)
    {
        Image img = obj.GetComponent<Image>();
        // Color is a struct, so it is copied, changed and written back; assigning img.color.a
        // directly would not compile.
        Color c = img.color;
        c.a = alpha;
        img.color = c;
    }

    public static float getAlpha(this GameObject[] objs)
    {
        // Adds the alphas instead of averaging them: two images at 0.5 and 1 give 1.5, and an
        // empty array gives 0.
        float sum = 0;
        foreach (GameObject obj in objs)
            sum += obj.GetComponent<Image>().color.a;
        return sum;
    }
    #endregion [Image]

    #region [Position]
    public static Vector3 GetPosition(this GameObject obj) { return obj.transform.position; }
    public static void SetPosition(this GameObject obj, Vector3 pos) { obj.transform.position = pos; }
    public static void SetPosition(this GameObject obj, GameObject other) { obj.transform.position = other.transform.position; }
    public static void SetPosition(this GameObject obj, float x, float y, float z) { obj.transform.position = new Vector3(x, y, z); }
    public static void SetLocalPosition(this GameObject obj, float x, float y, float z) { obj.transform.localPosition = new Vector3(x, y, z); }
    public static void SetRotation(this GameObject obj, GameObject other) { obj.transform.rotation = other.transform.rotation; }
    public static float getDistance(this GameObject obj, GameObject other) { return Vector3.Distance(obj.transform.position, other.transform.position); }

    // the object follows the pointer
    public static void getMousePosition(this GameObject obj)
    {
        // ScreenToWorldPoint uses the z as the distance in front of the camera, so the object
        // lands 100 units from the camera, under the pointer.
        obj.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    // the arrow shows at the object, which takes the pointer again
    public static void SetPositionAndVisible(this GameObject obj, GameObject other, bool visible)
    {
        // The object is moved to other before its visibility changes; with visible false it is
        // hidden and other stops taking drags.
        obj.SetPosition(other);
        obj.VisibleObj(visible);
        other.EnableDrag(visible);
    }
    #endregion [Position]

    #region [State]
    public static void VisibleObj(this GameObject obj, bool visible) { obj.SetActive(visible); }
    /// <summary>
    /// Counts direct children only; grandchildren are not included.
    /// </summary>
    public static int Length(this GameObject obj) { return obj.transform.childCount; }

    // the object's name is a number
    public static bool NameCheck(this GameObject obj)
    {
        int n;
        // Accepts any name int.TryParse accepts, such as "3" or "-12". It rejects "3a", an empty
        // name or a number beyond the int range.
        return int.TryParse(obj.name, out n);
    }

    // drag on or off: the object takes the pointer or not (cook.Drag)
    public static void EnableDrag(this GameObject obj, bool state)
    {
        // A CanvasGroup is added only when missing, before cook.Drag receives the transform.
        if (obj.GetComponent<CanvasGroup>() == null)
            obj.AddComponent<CanvasGroup>();
        cook.Drag(obj.transform, state);
    }

    public static void EnableDrag(this GameObject[] objs, bool state)
    {
        foreach (GameObject obj in objs)
            obj.EnableDrag(state);
    }

    public static void Active(this GameObject[] objs, bool state)
    {
        foreach (GameObject obj in objs)
            obj.SetActive(state);
    }

    public static void EnableAnimation(this GameObject[] objs, bool state)
    {
        foreach (GameObject obj in objs)
        {
            Animator anim = obj.GetComponent<Animator>();
            // Objects without an Animator are skipped rather than raising an error.
            if (anim != null)
                anim.enabled = state;
        }
    }
    #endregion [State]
}
