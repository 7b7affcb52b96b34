/*
 * Drives a painting objective. Touching a trigger that has a PaintColor picks up its colour.
 * Touching an object whose name matches a target image paints that target, and the touched object
 * also decides which of two arrow objects is shown. Start marks unpainted targets with white at
 * alpha 0.99, and Update completes the objective once no target image reads exactly that alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class PaintObjective : BaseObjective
{
    [SerializeField]
    private Image _paint;

    [SerializeField]
    private List<Image> _toPaint;

    public GameObject[] arrows;


    /// <summary>
    /// Any target whose image alpha is not exactly 1 gets white at alpha 0.99 through its
    /// PaintObject. 0.99 is the value Painted treats as unpainted, so a target that starts fully
    /// opaque counts as painted from the beginning.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < _toPaint.Count; i++)
        {
            PaintObject paint = _toPaint[i].gameObject.GetComponent<PaintObject>();
            if (paint != null)
            {
                if (_toPaint[i].color.a != 1)
                {
                    paint.SetColor(new Color(1f, 1f, 1f, 0.99f));
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The carried colour is replaced by the PaintColor of whatever collider is entered.
        // Colliders without one leave it unchanged, so the last picked colour keeps being applied.
        if (other.gameObject.GetComponent<PaintColor>() != null)
            _paint.color = other.gameObject.GetComponent<PaintColor>().color;

        if (other.gameObject.name != "mid" || other.gameObject.name != "bot" || other.gameObject.name != "top" || other.gameObject.name != "1.1" || other.gameObject.name != "1.2" || other.gameObject.name != "1.3" || other.gameObject.name != "2.1" || other.gameObject.name != "2.2" || other.gameObject.name != "2.3" || other.gameObject.name != "3.1" || other.gameObject.name != "3.2" || other.gameObject.name != "3.3")
        {
          
            arrows[0].SetActive(false);
            arrows[1].SetActive(true);
        }
        // When the touched object's name is one of these twelve names, arrows[0] ends up shown and
        // arrows[1] hidden. The arrows array needs at least two elements.
        if (other.gameObject.name == "mid" || other.gameObject.name == "bot" || other.gameObject.name == "top" || other.gameObject.name == "1.1" || other.gameObject.name == "1.2" || other.gameObject.name == "1.3" || other.gameObject.name == "2.1" || other.gameObject.name == "2.2" || other.gameObject.name == "2.3" || other.gameObject.name == "3.1" || other.gameObject.name == "3.2" || other.gameObject.name == "3.3")
        {
            arrows[1].SetActive(false); 
            arrows[0].SetActive(true);
        }

     
        // Painting matches by name: every target whose GameObject name equals the collider's name
        // takes the current carried colour, so targets sharing a name are painted together.
        for (int i = 0; i < _toPaint.Count; i++)
        {
            PaintObject paint = _toPaint[i].gameObject.GetComponent<PaintObject>();
            if (paint != null)
            {
                if (other.gameObject.name == _toPaint[i].gameObject.name)
                {
                    paint.SetColor(_paint.color);

                }
            }
        }



    }

    void Update()
    {
        // Complete runs on every frame in which Painted holds, not just once.
        if (Painted())
        {
            Complete();

        }
    }

    /// <summary>
    /// Returns false as soon as any target still has alpha exactly 0.99, and true otherwise. The
    /// comparison is exact, so an alpha of 0.98 or 0.991 counts as painted.
    /// </summary>
    private bool Painted()
    {
        print(_toPaint[0].color.a);
        for (int i = 0; i < _toPaint.Count; i++)
        {
            if (_toPaint[i].color.a == 0.99f)
            {
                return false;
            }
        }
        return true;
    }
}
