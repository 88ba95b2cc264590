/*
 * Resizes a GridLayoutGroup content area to fit its active children. Awake caches the row height,
 * the top padding and the starting size; SetParentHeight or SetParentHeightSubUnit then recompute
 * the height, never going below the starting height and always keeping the starting width.
 */
using UnityEngine;

public class ScrollContent : MonoBehaviour
{

    float childHeight;
    float paddingY;

    Vector2 pos;
    RectTransform rect;

    void Awake()
    {
        childHeight = this.GetComponent<UnityEngine.UI.GridLayoutGroup>().cellSize.y;
        childHeight += this.GetComponent<UnityEngine.UI.GridLayoutGroup>().spacing.y;
        paddingY = this.GetComponent<UnityEngine.UI.GridLayoutGroup>().padding.top;
        // The starting size is the minimum height, so Awake must run before either resize method.
        pos = this.GetComponent<RectTransform>().sizeDelta;
        rect = this.GetComponent<RectTransform>();
    }


    void Start()
    {
        SetParentHeight();
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void SetParentHeight()
    {

        int indexTotal = 0;
        float h = 0;

        foreach (Transform child in transform)
        {

            if (child.gameObject.activeInHierarchy)
            {
                indexTotal++;
            }

        }

        // Top padding is counted twice, for top and bottom; cell 100, spacing 10, padding 20 and 5
        // active rows give 5 * 110 + 40 = 590.
        h = indexTotal * childHeight + paddingY * 2;
        if (h < pos.y)
        {
            h = pos.y;
        }

        rect.sizeDelta = new Vector2(pos.x, h);

    }

    public void SetParentHeightSubUnit()
    {

        int indexTotal = 0;
        float h = 0;
        foreach (Transform child in transform)
        {

            if (child.gameObject.activeInHierarchy)
            {
                indexTotal++;
            }

        }

        // Reserves one extra row beyond the active children.
        h = (indexTotal + 1) * childHeight + paddingY * 2;
        if (h < pos.y)
        {
            h = pos.y;
        }

        rect.sizeDelta = new Vector2(pos.x, h);

    }


}
