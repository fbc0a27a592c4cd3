using UnityEngine;

/// <summary>
/// The scene's guide. GameDirector finds it on the object tagged with its guideTag and hands it out
/// through GetMainGuide.
/// </summary>
[AddComponentMenu("Game/Scene/Guide")]
public class GameSceneGuide : MonoBehaviour
{
}
