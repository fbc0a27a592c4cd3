// Stand-in for Prime31 Etcetera's iOS manager: an empty component.
using UnityEngine;

public class EtceteraManager : MonoBehaviour
{
}
