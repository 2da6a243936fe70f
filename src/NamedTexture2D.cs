/*
 * Pairs a name with a Texture2D; being serializable lets Unity's inspector edit and save it.
 */
using UnityEngine;

[System.Serializable]
public class NamedTexture2D
{
    public string Name;
    public Texture2D Texture;
}
