using UnityEngine;

/// <summary>
/// On each truck model: the materials that take its paint.
/// </summary>
public class PlayShare : MonoBehaviour
{
    public Material bodyMaterial;
    public Material spoilerMaterial;
}
