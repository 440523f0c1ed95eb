using UnityEngine;

namespace PRIDALIN
{
    /// <summary>
    /// Empty component kept in the PRIDALIN namespace.
    /// </summary>
    public class InputCustom : MonoBehaviour
    {
    }
}
