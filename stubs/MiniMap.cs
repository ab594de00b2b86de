// Stand-in for the minimap asset-store package: nothing is drawn; the map keeps its target and
// an item can be removed.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool immediate) { Destroy(gameObject); }
}
