using UnityEngine;

namespace TalroDor
{
    /// <summary>The template's base class for its own behaviours: a MonoBehaviour with nothing added.</summary>
    public class MonobehaviourHelper : MonoBehaviour { }
}
