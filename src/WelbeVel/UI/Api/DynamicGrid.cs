/*
 * Sizes the cells of a GridLayoutGroup so that a fixed count of columns and rows fills its
 * RectTransform. Cells are first collapsed to zero, then after a short wait the cell size is set
 * from the rect's current width and height. This runs from Start and, when resizeOnEnable is set,
 * from each OnEnable as well.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace WelbeVel.UI.Api
{
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(GridLayoutGroup))]
    public class DynamicGrid : MonoBehaviour
    {
        private const int defaultCollumns = 1;
        private const int defaultRows = 1;
        private const int min = 0;
        private const int max = 100;
        private const float defaultDelay = 0.2f;

        /// <summary>
        /// Read only once in Awake to build the cached WaitForSeconds, so changing it afterwards
        /// does not change the wait.
        /// </summary>
        [SerializeField]
        [Range(defaultDelay,2f)]
        private float delay = defaultDelay;

        [SerializeField]
        private bool resizeOnEnable;

        [SerializeField]
        [Range(min,max)]
        private int collumns = defaultCollumns;

        [SerializeField]
        [Range(min, max)]
        private int rows = defaultRows;


        private RectTransform rectTransform;
        private Rect startRect;
        private GridLayoutGroup gridLayout;
        private WaitForSeconds waitForSeconds;

        void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
            startRect = rectTransform.rect;
            gridLayout = GetComponent<GridLayoutGroup>();
            waitForSeconds = new WaitForSeconds(delay);
        }

        IEnumerator Start()
        {
            // Cells stay zero-sized for the length of the delay, until Resize sets their real
            // size.
            gridLayout.cellSize = Vector2.zero;

            yield return StartCoroutine(Resize());
        }

        /// <summary>
        /// Unity calls OnEnable before Start, so with resizeOnEnable set the first activation
        /// starts Resize twice, once here and once from Start.
        /// </summary>
        void OnEnable()
        {
            if(!resizeOnEnable)
            {
                return;
            }

            gridLayout.cellSize = Vector2.zero;

            StartCoroutine(Resize());
        }


        /// <summary>
        /// Example: a 400 by 300 rect with 4 columns and 3 rows gives 100 by 100 cells. The rect is
        /// read after the wait, so the size it has at that moment is used, not the one cached in
        /// Awake.
        /// </summary>
        private IEnumerator Resize()
        {
            if (rectTransform == null || gridLayout == null)
            {
                yield break;
            }

            yield return waitForSeconds;

            gridLayout.cellSize = new Vector2(rectTransform.rect.width / collumns, rectTransform.rect.height / rows);
        }
    }
}
