using UnityEngine;

/// <summary>
/// It has no behaviour; PlayerScript enables it when a round starts.
/// </summary>
public class Help : MonoBehaviour
{
}
