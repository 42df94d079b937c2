using UnityEngine;

namespace UnityStandardAssets.Water
{
    /// <summary>
    /// Required by Displace and GerstnerDisplace. Nothing calls a member of it.
    /// </summary>
    public class WaterBase : MonoBehaviour
    {
    }
}
