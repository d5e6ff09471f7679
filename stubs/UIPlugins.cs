// Stand-ins for the UI plug-ins the scripts touch: GUIAnim (UI animations; only its enabled flag is used),
// ETCDPad and ETCButton (on-screen controls), UIPackToonyCloudManager (drifting clouds). Nothing is animated.
using UnityEngine;

public class GUIAnim : MonoBehaviour { }

// The plug-in's own namespace, which PlayerManager imports; the scripts use nothing from it.
namespace GUIAnimator { internal static class Namespace { } }

public class ETCDPad : MonoBehaviour
{
    public Vector2 anchorOffet;
}

public class ETCButton : MonoBehaviour
{
    public Vector2 anchorOffet;
}

public class UIPackToonyCloudManager : MonoBehaviour
{
    public float m_MinSpeed = 1, m_MaxSpeed = 2;
}
