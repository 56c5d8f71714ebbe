using UnityEngine;

/// <summary>
/// A skill icon of the shop. Where it stood before ShopSkills.Start moved it is kept, so a drop
/// outside the slots sends it back to the skill list.
/// </summary>
public class DragObject : MonoBehaviour {

    public int skillNumber;
    [HideInInspector]
    public Transform firstParent;
    [HideInInspector]
    public Vector2 firstPosition;

    private void Awake ()
    {
        firstParent = transform.parent;
        firstPosition = GetComponent<RectTransform>().anchoredPosition;
    }
}
