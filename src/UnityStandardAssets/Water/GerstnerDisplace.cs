/*
 * Reuses the keyword toggling of Displace unchanged under its own component type.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(WaterBase))]
    public class GerstnerDisplace:Displace
    {
    }
}
