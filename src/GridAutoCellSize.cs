/*
 * Resizes the cells of the GridLayoutGroup on this object so its fixed number of columns or rows
 * exactly fills the RectTransform. It reruns whenever the rect's size or the canvas group changes,
 * in edit mode as well as play mode. Awake caches the grid, and UpdateContents derives the
 * constrained side from the rect and spacing, then either keeps the other side or ties it to
 * aspectRatio.
 */
using UnityEngine;
using UnityEngine.UI;



#pragma warning disable 109
[ExecuteInEditMode]
public class GridAutoCellSize : MonoBehaviour
{
    GridLayoutGroup gridLayoutGroup;

    public bool useAspectRatio;
    public float aspectRatio = 1.0f;

    void Awake()
    {
        gridLayoutGroup = GetComponent<GridLayoutGroup>();
    }

    void OnRectTransformDimensionsChange()
    {
        UpdateContents();
    }

    void OnCanvasGroupChanged()
    {
        UpdateContents();
    }

    void UpdateContents()
    {
        RectTransform rectTransform = GetComponent<RectTransform>();

        if (rectTransform == null || gridLayoutGroup == null)
        {
            return;
        }

        // A Flexible constraint matches neither case, so the cell size is left alone.
        switch (gridLayoutGroup.constraint)
        {
            case GridLayoutGroup.Constraint.FixedColumnCount:
                // Width over column count, less each cell's share of the spacing: 400 wide, 4
                // columns, spacing 10 gives 100 - 7.5 = 92.5.
                float xCellSize = (rectTransform.rect.width / gridLayoutGroup.constraintCount);
                xCellSize -= ((gridLayoutGroup.constraintCount - 1) * gridLayoutGroup.spacing.x) / gridLayoutGroup.constraintCount;

                gridLayoutGroup.cellSize = new Vector2(xCellSize, (useAspectRatio ? xCellSize * aspectRatio : gridLayoutGroup.cellSize.y));
                break;
            case GridLayoutGroup.Constraint.FixedRowCount:
                float yCellSize = (rectTransform.rect.height / gridLayoutGroup.constraintCount);
                yCellSize -= ((gridLayoutGroup.constraintCount - 1) * gridLayoutGroup.spacing.y) / gridLayoutGroup.constraintCount;

                // Here the ratio divides: rows 50 tall at ratio 2 give cells 25 wide.
                gridLayoutGroup.cellSize = new Vector2((useAspectRatio ? yCellSize / aspectRatio : gridLayoutGroup.cellSize.x), yCellSize);
                break;
        }
    }
}
