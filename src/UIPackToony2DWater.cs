/*
 * Serializable data holder grouping a move speed, GameObject, RectTransform and original local
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIPackToony2DWater
{
    public float m_MoveSpeed;
    public GameObject m_Water = null;
    public RectTransform m_RectTransform = null;
    public Vector2 m_OriginalLocalPos;

}
