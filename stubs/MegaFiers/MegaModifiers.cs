// Stand-in for MegaFiers' MegaModifiers component: only its type is used.
using UnityEngine;

public class MegaModifiers : MonoBehaviour
{
}
