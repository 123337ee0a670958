/*
 * Moves a bonus icon from one point to another while its scale pulses along a curve, then hides
 * it. At speed 1 the flight takes one second. Show resets the progress, so calling it during a
 * flight restarts from the new start point.
 */
using UnityEngine;

public class HardMoneyBonus : MonoBehaviour
{
    #region Serialized

    [SerializeField] Transform bonusTransform;
    [SerializeField] AnimationCurve scaleCurve;

    #endregion

    #region Objects

    private void Awake()
    {
        bonusTransform.gameObject.SetActive(false);
    }

    #endregion

    #region Logic

    bool showing;
    float t;
    Vector3 from;
    Vector3 to;
    float speed = 1;
    float maxScale = 2;

    #endregion

    #region Public

    public void Show(Vector3 from, Vector3 to)
    {
        showing = true;
        this.from = from;
        this.to = to;
        t = 0;
        bonusTransform.position = from;
        bonusTransform.gameObject.SetActive(true);
    }

    private void Update()
    {
        if (showing)
        {
            t += Time.deltaTime * speed;
            bonusTransform.position = Vector3.Lerp(from, to, t);
            // The scale is 1 plus the curve value times maxScale; a curve value of 0.5 gives a
            // scale of 2.
            var s = 1 + scaleCurve.Evaluate(t) * maxScale;
            bonusTransform.localScale = new Vector3(s, s, s);
            if(t >= 1)
            {
                showing = false;
                bonusTransform.gameObject.SetActive(false);
            }
        }
    }

    #endregion
}
