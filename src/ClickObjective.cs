using UnityEngine;
using UnityEngine.EventSystems;

public class ClickObjective : BaseObjective, IPointerClickHandler
{
    // Start is called before the first frame update
    private void Start()
    {
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A disabled objective never completes from a click.
        if (!this.enabled)
            return;

        Complete();
    }
}
